/*
 * Drives the floor challenge through the shared Jeu and Sol helpers and checks the screen and
 * PlayerPrefs: a grouped front salto passes challenge 0, a straight jump fails it. Parallel runs
 * are off because every test restarts the same scenes and static fields.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The floor challenge, started as the example starts it: title, menu, challenge 0, scene "sol".
public class SolTests
{
    [Fact]
    public void Un_salto_avant_groupe_reussit_le_defi_0()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Sol.Jouer();
        Assert.Equal("PASSED", Jeu.Lire("exigence"));
        Assert.Equal(1, PlayerPrefs.GetInt("Defi"));
        Assert.True(PlayerPrefs.GetInt("best_score_floor") > 0);
        Assert.True(GameObject.Find("stat").GetComponent<experience>().med >= 30);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Un_saut_sans_salto_echoue()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Jeu.Attendre(() => timer.goaction, 5);
        // Touch, short hold, upward drag, release, then impultiona sent directly; with no rotation
        // the landing is standing and Defi stays 0.
        GameObject g = GameObject.FindWithTag("gym");
        Jeu.Toucher();
        Jeu.Secondes(0.2f);
        Jeu.Glisser(0, 100);
        Jeu.Images(6);
        Jeu.Lacher();
        g.SendMessage("impultiona");
        Jeu.Attendre(() => g.GetComponent<sol>().land, 2);
        Jeu.Images(5);
        Assert.Equal(sol.posture.Standing, g.GetComponent<sol>().Posture);
        Assert.Equal("FAIL", Jeu.Lire("exigence"));
        Assert.Equal(0, PlayerPrefs.GetInt("Defi"));
    }
}
