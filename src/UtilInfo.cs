/*
 * Converts the device's system language into a two-letter language code, falling back to English.
 */
using UnityEngine;

public class UtilInfo
{
	public static string GetLanguage () 
	{
		// Each listed SystemLanguage maps to its two-letter ISO 639-1 code, e.g. German gives de
		// and Japanese gives ja.
		switch (Application.systemLanguage) {
		case SystemLanguage.Afrikaans :
			return "af";
		case SystemLanguage.Arabic :
			return "ar";
		case SystemLanguage.Basque :
			return "eu";
		case SystemLanguage.Belarusian :
			return "be";
		case SystemLanguage.Bulgarian :
			return "bg";
		case SystemLanguage.Catalan :
			return "ca";
		// Chinese yields plain zh, with no script or region suffix.
		case SystemLanguage.Chinese :
			return "zh";
		case SystemLanguage.Czech :
			return "cs";
		case SystemLanguage.Danish :
			return "da";
		case SystemLanguage.Dutch :
			return "nl";
		// English and the fallback both return en, so a caller can't tell a real English setting
		// from an unmapped language.
		case SystemLanguage.English :
			return "en";
		case SystemLanguage.Estonian :
			return "et";
		case SystemLanguage.Faroese :
			return "fo";
		case SystemLanguage.Finnish :
			return "fi";
		case SystemLanguage.French :
			return "fr";
		case SystemLanguage.German :
			return "de";
		case SystemLanguage.Greek :
			return "el";
		case SystemLanguage.Hebrew :
			return "he";
		case SystemLanguage.Hungarian :
			return "hu";
		case SystemLanguage.Icelandic :
			return "is";
		case SystemLanguage.Indonesian :
			return "id";
		case SystemLanguage.Italian :
			return "it";
		case SystemLanguage.Japanese :
			return "ja";
		case SystemLanguage.Korean :
			return "ko";
		case SystemLanguage.Latvian :
			return "lv";
		case SystemLanguage.Lithuanian :
			return "lt";
		// Norwegian is returned as nn, the Nynorsk code, rather than nb or no.
		case SystemLanguage.Norwegian :
			return "nn";
		case SystemLanguage.Polish :
			return "pl";
		case SystemLanguage.Portuguese :
			return "pt";
		case SystemLanguage.Romanian :
			return "ro";
		case SystemLanguage.Russian :
			return "ru";
		// SerboCroatian collapses to sr.
		case SystemLanguage.SerboCroatian :
			return "sr";
		case SystemLanguage.Slovak :
			return "sk";
		case SystemLanguage.Slovenian :
			return "sl";
		case SystemLanguage.Spanish :
			return "es";
		case SystemLanguage.Swedish :
			return "sv";
		case SystemLanguage.Thai :
			return "th";
		case SystemLanguage.Turkish :
			return "tr";
		case SystemLanguage.Ukrainian :
			return "uk";
		case SystemLanguage.Vietnamese :
			return "vi";

		// Unknown and any SystemLanguage value not listed above fall back to en.
		case SystemLanguage.Unknown :
		default:
			return "en";
		}
	}
}
