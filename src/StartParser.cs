/*
 * Runs the start scene by waiting on two asynchronous callbacks, custom-code initialization and
 * JSON config parsing, which may arrive in either order. Initialization resets the time scale and
 * loads the Menu scene one second later. Parsing copies the banner and test flags into static
 * properties. It then passes the languages allowed by both the project info and the build
 * parameters to WordsSelectLanguage. Other scenes can read banner and isTest as statics without an
 * instance.
 */
using AMEvents;
using UnityEngine;
using System.Linq;
using System.Collections;
using AMAnalytics;
using CustomCode;
using AMConfigsParser;

public class StartParser : MonoBehaviour
{
	public GameObject loading_gameObject;
	public UILabel label;
	
	bool customCodeIsInitialized = false;
	bool parsingIsFinished = false;

	/// <summary>
	/// Defaults to true until parsing overwrites it from the build parameters.
	/// </summary>
	private static bool _banner = true; 
	public static bool banner 
	{ 
		get { return _banner; }
		private set { _banner = value; } 
	}

	private static bool _isTest = true;
	public static bool isTest
	{
		get { return _isTest; }
		private set { _isTest = value; }
	}

	private const string BUILD_TYPE_TEST = "test";

	public bool testFakeUpdate = true;

	void Start()
	{
		// Keeps the device screen on during loading.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Registers a callback for custom-code initialization; it runs OnCustomCodeInitialized.
		CustomResourcesManager.isInitPlugin(OnCustomCodeInitialized);

		// Registers a callback for the end of config parsing; it runs OnParsingFinished.
		AMParseJsonConfig.isParseEnd(OnParsingFinished);
		
		label.text = string.Empty;
	}

	IEnumerator NextSceneMenu()
	{
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("Menu");
	}

	private void OnCustomCodeInitialized()
	{
		customCodeIsInitialized = true;
		// WaitForSeconds uses scaled time, so forcing timeScale to 1 lets the one-second wait
		// below finish even if time had been paused.
		Time.timeScale = 1;
		StartCoroutine(NextSceneMenu());
	}
	
	private void OnParsingFinished()
	{	
		AMProjectInfo pi = AMParseJsonConfig.GetAMProjectInfo();
		AMBuildParams bp = AMParseJsonConfig.GetAMBuildParams();

		banner = bp.hasBanner;
		// Case-sensitive exact match: only the build type "test" sets isTest; "Test" gives false.
		isTest = bp.build_type.Equals(BUILD_TYPE_TEST);

		// Intersect keeps the order of availableLanguages and drops duplicates. For example, {EN,
		// RU, DE} with {DE, EN} gives {EN, DE}, so EN becomes the fallback language.
		string[] supportedLanguage = pi.availableLanguages.Intersect(bp.language).ToArray();

		WordsSelectLanguage.SetWords(supportedLanguage);

		parsingIsFinished = true;
		TryShowStatus();
	}
	
	private void TryShowStatus()
	{
		bool status = false;
		
		if(customCodeIsInitialized && parsingIsFinished)
		{
			if(status==true)
			{
				StartShowStatus();
			}
			else
			{
			}
		}
	}
	
	private void StartShowStatus()
	{
		AMEvents.AMEvents.ChangeStatus += ChangeStatus;
		AMEvents.AMEvents.EndShowStatus += EndShowStatus;
		
		if(loading_gameObject!=null)
			loading_gameObject.SetActive(true);
	}
	
	private void ChangeStatus(string statusText,float speed)
	{
		label.text = statusText;
	}
	
	private void EndShowStatus()
	{
		EndStartScene();
	}
	
	void EndStartScene()
	{
		StartCoroutine(nextScene());
	}
	
	IEnumerator nextScene()
	{
		// Waits five seconds of scaled time before switching to Menu.
		yield return new WaitForSeconds(5f);
		Application.LoadLevel("Menu");
	}
}
