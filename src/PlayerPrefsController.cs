using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Player prefs controller: the player's collection of cards, kept in PlayerPrefs.
/// </summary>
public class PlayerPrefsController
{
    /// <summary>
    /// Grades and effects of the collected cards, matched by index. Both start from what SaveCards
    /// last stored.
    /// </summary>
    public static List<CardGrade> cardGradeArray = LoadCards<CardGrade>("cardGradeArray");
    public static List<CardEffect> cardEffectArray = LoadCards<CardEffect>("cardEffectArray");

    /// <summary>
    /// Stores both lists and saves PlayerPrefs.
    /// </summary>
    public static void SaveCards()
    {
        PlayerPrefs.SetString("cardGradeArray", string.Join(",", cardGradeArray));
        PlayerPrefs.SetString("cardEffectArray", string.Join(",", cardEffectArray));
        PlayerPrefs.Save();
    }

    private static List<T> LoadCards<T>(string key) where T : struct, Enum
    {
        return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<T>).ToList();
    }
}
