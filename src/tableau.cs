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
        return (i + 1) + ". " + Name(i) + " " + Score(i);
    }

    // A name keeps one row with its best: a higher score moves that row up to its rank. A new name is
    // ranked after equal scores; when the table is full the last entry drops out.
    public static void AddNewScore(string name, int score)
    {
        int n = lenght, i = 0;
        while (i < n && Name(i) != name) i++;
        if (i == taille) i--;
        if (i < n && score <= Score(i)) return;
        PlayerPrefs.SetInt(cle + "_n", Math.Max(n, i + 1));
        for (; i > 0 && Score(i - 1) < score; i--) Set(i, Name(i - 1), Score(i - 1));
        Set(i, name, score);
    }

    static string Name(int i) { return PlayerPrefs.GetString(cle + "_name" + i); }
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
