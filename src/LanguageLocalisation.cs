using System;
using UnityEngine;

/// <summary>
/// Picks the text language from the device. Texts are Resources text files with one
/// "code=text" line per language; a language missing from a file gets the "en" line.
/// </summary>
public static class LanguageLocalisation
{
    public static string StrLanguage = "en";

    /// <summary>
    /// Languages without texts fall back to English.
    /// </summary>
    public static void SelectLanguageCode()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Dutch: StrLanguage = "nl"; break;
            case SystemLanguage.German: StrLanguage = "de"; break;
            case SystemLanguage.French: StrLanguage = "fr"; break;
            case SystemLanguage.Spanish: StrLanguage = "es"; break;
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified: StrLanguage = "zh"; break;
            default: StrLanguage = "en"; break;
        }
    }

    public static string GetLanguageText(string name)
    {
        SelectLanguageCode();
        string english = null;
        foreach (var line in Resources.Load<TextAsset>(name).text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = line.Split(new[] { '=' }, 2);
            if (parts[0] == StrLanguage)
            {
                return parts[1];
            }
            if (parts[0] == "en")
            {
                english = parts[1];
            }
        }
        return english;
    }
}
