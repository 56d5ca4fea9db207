using UnityEngine;
using System.Collections;


public class newxtSceneScript : MonoBehaviour  {
	
	// Use this for initialization
	void Start()
	{
		StartCoroutine(NextSceneMenu());
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	/// <summary>
	/// Only logs the time scale around two half-second waits; no scene is loaded.
	/// </summary>
	IEnumerator NextSceneMenu()
	{
		print("1");
		print(Time.timeScale);
		yield return new WaitForSeconds(0.5f);
		print("2");
		yield return new WaitForSeconds(0.5f);
	

	}
}
