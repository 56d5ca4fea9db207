/*
 * From Awake on, turns the object -45 degrees around Z, then repeats every periodSec seconds,
 * forever.
 */
using UnityEngine;
using System.Collections;

public class LoadingDotsRotate : MonoBehaviour {
	
	public float periodSec = 0.1f;	// повернуть
	
	void Awake()
	{
		StartCoroutine(Rotate45());
	}
	IEnumerator Rotate45()
	{
		this.transform.Rotate(new Vector3(0f,0f,1f),-45f);
		yield return new WaitForSeconds(periodSec);
		// Each step starts a fresh coroutine instead of looping, so exactly one rotation chain is
		// pending at a time.
		StartCoroutine(Rotate45());
	}
}
