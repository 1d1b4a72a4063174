using System;
using UnityEngine;

// The game's local high-score tables: up to 10 entries, best first, kept in PlayerPrefs
// under the table's class name (T), so each table has its own keys.
public abstract class tableau<T>
{
    const int taille = 10;
    static readonly string cle = typeof(T).Name;

    // Number of entries in the table.
    public static int lenght { get { return PlayerPrefs.GetInt(cle + "_n"); } }

    // The table is read from PlayerPrefs at each call, so there is nothing to load.
    public static void DownloadHighscores() { }

    // One line: rank, name and score, e.g. "1. ken 420".
    public static string GetPosition(int i)
    {
        return (i + 1) + ". " + PlayerPrefs.GetString(cle + "_name" + i) + " " + Score(i);
    }

    // Inserts the score at its rank (after equal scores); when the table is full the last entry drops out.
    public static void AddNewScore(string name, int score)
    {
        int n = lenght, i = Math.Min(n, taille - 1);
        if (n == taille && score <= Score(i)) return;
        for (; i > 0 && Score(i - 1) < score; i--) Set(i, PlayerPrefs.GetString(cle + "_name" + (i - 1)), Score(i - 1));
        Set(i, name, score);
        PlayerPrefs.SetInt(cle + "_n", Math.Min(n + 1, taille));
    }

    static int Score(int i) { return PlayerPrefs.GetInt(cle + "_score" + i); }

    static void Set(int i, string name, int score)
    {
        PlayerPrefs.SetString(cle + "_name" + i, name);
        PlayerPrefs.SetInt(cle + "_score" + i, score);
    }
}

public class leadbord : tableau<leadbord> { }           // vault
public class leadbordsol : tableau<leadbordsol> { }     // floor
public class leadboardtrampo : tableau<leadboardtrampo> { } // trampoline
