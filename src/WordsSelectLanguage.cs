/*
 * Chooses the UI language at startup. Awake records the device language as a short code. SetWords
 * is called once the allowed languages are known and applies the device code through
 * Words.SetLocalization if the list contains it, otherwise the list's first entry. An instance
 * must have run Awake before SetWords, or SetWords only logs an error.
 */
using UnityEngine;

public class WordsSelectLanguage : MonoBehaviour {
	
	private SystemLanguage deviceLanguage;
	private string deviceLocalization = "undefined";
	private const string MULTI = "MULTI";   // Используется, если надо показывать больше одного языка.
	private static WordsSelectLanguage single; 
	
	void Awake()
	{
		// The newest instance wins; this static reference lets the static SetWords reach the
		// instance's device code.
		single = this;
		
		deviceLanguage = Application.systemLanguage;
		deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);
	}
	
	public static void SetWords(string[] supportedLanguage)
	{
		if(single == null)
		{
			Debug.LogError("Add a script \"WordsSelectLanguage.cs\" in start scene!");
			return;
		}
		
		single._SetWords(supportedLanguage);
	}
	
	/// <summary>
	/// For example, a German device with list {EN, DE} gets DE, while a Polish device with list
	/// {EN, RU} gets EN.
	/// </summary>
	void _SetWords(string[] supportedLanguage)
	{
		// Если локализация устройства входит в поддерживаемые игрой -> ставим локализацию для игры с устройства.
		if(BuildSupportLocalization(deviceLocalization, supportedLanguage) == true) 
		{
			Words.SetLocalization(deviceLocalization);
		}
		// Если локализация устройства не входит в поддерживаемые игрой -> ставим локализацию по умолчанию для игры.
		else
		{
			// With an empty list nothing is applied, so the strings and the stored code stay as
			// they were.
			if(supportedLanguage.Length>0)
				Words.SetLocalization(supportedLanguage[0]);

		}
	}
	
	private bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization)
	{
		foreach (string entry in nSupportedLocalization)
		{
			// Exact, case-sensitive comparison: "undefined" matches only if the list literally
			// contains that string.
			if(nLocalization == entry) return true;
		}
		return false;
	}
	
	private string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage)
	{
		switch(sLanguage)
		{

		case SystemLanguage.English:
			return "EN";

		case SystemLanguage.German:
			return "DE";

		case SystemLanguage.Italian:
			return "IT";

		case SystemLanguage.Spanish:
			return "ES";

		case SystemLanguage.Portuguese:
			return "PT";

		case SystemLanguage.Polish:
			return "PL";

		case SystemLanguage.French:
			return "FR";

		case SystemLanguage.Chinese:
			return "ZH";

		case SystemLanguage.Japanese:
			return "JA";

		case SystemLanguage.Russian:
			return "RU";

		case SystemLanguage.Korean:
			return "KO";

		case SystemLanguage.Turkish:
			return "TR";

		case SystemLanguage.Danish:
			return "DA";

		// Norwegian maps to the code NB.
		case SystemLanguage.Norwegian:
			return "NB";
			// Any other language gives "undefined", which matches no list entry unless that exact
			// string is present, so the first supported language is used.
			default:
			return "undefined";
		}
	}
}
