using System.Linq;
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// Play Games, ads and the local leaderboards, from the title and the menu as the example builds them.
public class ServicesTests
{
    static NativeClient Client() { return (NativeClient)PlayGamesPlatform.Instance.client; }
    static gestiongoogleplay Boutons() { return GameObject.Find("googleplay").GetComponent<gestiongoogleplay>(); }
    // Back to the menu, as a play scene's menu button loads it.
    static void Retour() { SceneManager.LoadScene("UI"); Jeu.Images(1); }
    // The player did not sign in (refused the sign-in at start).
    static void Deconnecter() { Client().signedIn = false; }

    [Fact]
    public void Le_titre_active_Play_Games_et_connecte_le_joueur()
    {
        Jeu.Demarrer();
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.IsType<NativeClient>(PlayGamesPlatform.Instance.client);
        Assert.True(Social.localUser.authenticated);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Connecte_les_records_vont_aux_classements_et_les_ecrans_s_ouvrent()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Sol.Jouer();
        int best = PlayerPrefs.GetInt("best_score_floor");
        Assert.True(best > 0);
        Assert.Equal(best, Client().scores["YOUR_LEADERBOARD_ID"]);
        Retour();
        Assert.Equal(best, Client().scores["LEADERBOARD_FLOOR_ID"]);
        Assert.Equal(0, Client().scores["LEADERBOARD_MAIN_ID"]);
        Assert.Equal(0, Client().scores["LEADERBOARD_BAR_ID"]);
        Assert.Equal(0, Client().scores["LEADERBOARD_TRAMP_ID"]);
        Boutons().Reussite();
        Boutons().LesResultats();
        Assert.Equal(new[] { "achievements", "leaderboards" }, Client().shown);
        Assert.Null(GameObject.Find("noco"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Deconnecte_le_menu_ne_rapporte_rien_et_montre_noco()
    {
        Jeu.Demarrer();
        Client().scores.Clear();
        Deconnecter();
        Retour();
        Assert.Empty(Client().scores);
        Boutons().Reussite();
        Assert.NotNull(GameObject.Find("noco"));
        Boutons().closecono();
        Assert.Null(GameObject.Find("noco"));
        Boutons().LesResultats();
        Assert.NotNull(GameObject.Find("noco"));
        Assert.Empty(Client().shown);
    }

    // A new best while signed out asks to sign in (the stand-in signs in), then it and the next one are reported.
    [Fact]
    public void Deconnecte_un_nouveau_record_demande_la_connexion()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Deconnecter();
        scoremanagerfloor.diff = 5; scoremanagerfloor.orgi = 1;
        Jeu.Images(1);
        Assert.Equal(5, PlayerPrefs.GetInt("best_score_floor"));
        Assert.True(Client().signedIn);
        Assert.Equal(5, Client().scores["YOUR_LEADERBOARD_ID"]);
        scoremanagerfloor.diff = 7;
        Jeu.Images(1);
        Assert.Equal(7, Client().scores["YOUR_LEADERBOARD_ID"]);
    }

    // A challenge past 10 unlocks an achievement through defireusi, only when signed in.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Un_defi_passe_10_debloque_un_succes_si_connecte(bool connecte)
    {
        Jeu.Demarrer();
        if (!connecte) Deconnecter();
        Jeu.Choisir("sol", 11);
        Jeu.Images(2);
        Assert.Equal(connecte, Client().achievements.TryGetValue("YOUR_ACHIEVEMENT_ID_LEVEL_10", out double p) && p == 100);
        Assert.False(Client().achievements.ContainsKey("YOUR_ACHIEVEMENT_ID_LEVEL_20"));
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("off", 0)]
    public void ShowAd_montre_une_pub_sauf_pubs_coupees(string noads, int pubs)
    {
        Jeu.Demarrer();
        PlayerPrefs.SetString("noads", noads);
        GameObject.Find("pub").GetComponent<pub>().ShowAd();
        Assert.Equal(pubs, Advertisement.shown);
        Assert.Empty(Host.errors);
    }

    // Random.Range(1, 12) gives 11 values: about 1000 ads in 11000 calls (about 917 if it gave 12).
    [Theory]
    [InlineData("", 950, 1050)]
    [InlineData("off", 0, 0)]
    public void RandAd_montre_une_pub_environ_une_fois_sur_onze(string noads, int min, int max)
    {
        Jeu.Demarrer();
        PlayerPrefs.SetString("noads", noads);
        pub p = GameObject.Find("pub").GetComponent<pub>();
        for (int i = 0; i < 11000; i++) p.RandAd();
        Assert.InRange(Advertisement.shown, min, max);
    }

    // A round, then a better one: the player keeps one row, with the better score.
    [Fact]
    public void Un_record_au_sol_entre_au_classement_et_s_affiche_au_menu()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Sol.Jouer();
        int premier = PlayerPrefs.GetInt("best_score_floor");
        Retour();
        Jeu.Choisir("sol");
        Jeu.Attendre(() => timer.goaction, 5);
        Sol.Vrille(1.8f);
        Jeu.Secondes(1);
        int best = PlayerPrefs.GetInt("best_score_floor");
        Assert.True(best > premier);
        Retour();
        Assert.Equal("1. " + PlayerPrefs.GetString("name") + " " + best + "\n", Jeu.Lire("classementsol"));
        Assert.Equal("", Jeu.Lire("classementsaut"));
        Assert.Equal("", Jeu.Lire("classementtrampo"));
        Assert.Empty(Host.errors);
    }

    // Ten places, best first, an equal score after the one already there, the lowest dropped when
    // full; a name keeps one row, moved up by a higher score only; each table keeps its own entries.
    [Fact]
    public void Les_classements_gardent_les_dix_meilleurs_dans_l_ordre()
    {
        Jeu.Demarrer();
        int[] scores = { 30, 80, 10, 50, 80, 20, 90, 40, 70, 60, 5, 100 };
        for (int i = 0; i < scores.Length; i++) leadbord.AddNewScore("g" + i, scores[i]);
        leadbord.AddNewScore("g6", 85);
        leadbord.AddNewScore("g5", 75);
        leadboardtrampo.AddNewScore("t", 12);
        Retour();
        string[] lignes = Jeu.Lire("classementsaut").Split('\n');
        Assert.Equal(new[] { "1. g11 100", "2. g6 90", "3. g1 80", "4. g4 80", "5. g5 75", "6. g8 70", "7. g9 60",
            "8. g3 50", "9. g7 40", "10. g0 30", "" }, lignes);
        Assert.Equal("1. t 12\n", Jeu.Lire("classementtrampo"));
        Assert.Equal("", Jeu.Lire("classementsol"));
    }
}
