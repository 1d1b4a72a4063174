/*
 * Checks the title, the UI menu scene, and the floor scene's pause and sound controls. Each test
 * calls the components' public handlers directly, then reads PlayerPrefs, scene objects and texts.
 * Changes usually show one frame later, so most tests run Jeu.Images between an action and its
 * check. Progress lives on the stat object and is loaded from PlayerPrefs when the UI scene builds
 * a new one, which Relancer reproduces to test what survives a launch. The Play Games client is
 * read back as a NativeClient to count achievements.
 */
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The title, the menu "UI" and, in the floor scene, the pause and the sounds, started as the example
// starts them.
public class MenuTests
{
    /// <summary>
    /// Sur finds an object by name and takes its component of type T, so the object must exist and
    /// be active, since GameObject.Find skips inactive ones.
    /// </summary>
    static T Sur<T>(string nom) { return GameObject.Find(nom).GetComponent<T>(); }
    static experience Stat() { return Sur<experience>("stat"); }
    // As at the next launch: the progress object is made again and reads the saved data.
    static experience Relancer(System.Action sauvegarde = null)
    {
        // Destroy takes effect at the end of the frame, so one frame runs before the save is
        // edited, and the edit is then in place before the UI scene builds a new stat that reads
        // it.
        Object.Destroy(GameObject.Find("stat"));
        Jeu.Images(1);
        sauvegarde?.Invoke();
        SceneManager.LoadScene("UI");
        Jeu.Images(1);
        // The returned stat is the one built by the reload.
        return Stat();
    }

    [Fact]
    public void Cliquer_le_titre_ouvre_le_menu()
    {
        // After Demarrer the title is behind: the UI scene is active, start is gone and menu is
        // shown.
        Jeu.Demarrer();
        Assert.Equal("UI", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("start"));
        Assert.NotNull(GameObject.Find("menu"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Les_boutons_du_menu_gardent_les_choix_chargent_detruisent_et_quittent()
    {
        Jeu.Demarrer();
        changescene b = Sur<changescene>("menu");
        // Each handler writes its number to its own PlayerPrefs key, checked pair by pair below:
        // choidefi to Defi, choiperso to mob, choicou to coupe, choisalle to salle, SeChange to
        // tenu and Coupe to couleur.
        b.choidefi(3); b.choiperso(1); b.choicou(2); b.choisalle(1); b.SeChange(4); b.Coupe(5);
        foreach (var (cle, v) in new[] { ("Defi", 3), ("mob", 1), ("coupe", 2), ("salle", 1), ("tenu", 4), ("couleur", 5) })
            Assert.Equal(v, PlayerPrefs.GetInt(cle));
        // destruction removes the given object at frame end, hence the frame before checking.
        b.destruction(GameObject.Find("hack"));
        Jeu.Images(1);
        Assert.Null(GameObject.Find("hack"));
        // adeline loads the named scene, where the gymnast clone spawns, and quitter only sets
        // Application.quit here.
        b.adeline("sol");
        Jeu.Images(1);
        Assert.Equal("sol", SceneManager.GetActiveScene().name);
        Assert.Equal("gymnaste(Clone)", GameObject.FindWithTag("gym").name);
        Assert.False(Application.quit);
        b.quitter();
        Assert.True(Application.quit);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Dix_mille_points_montent_d_un_niveau_par_image_et_gardent_le_reste()
    {
        Jeu.Demarrer();
        Assert.Equal("1", Jeu.Lire("level"));
        Assert.Equal("2", Jeu.Lire("nextlevel"));
        Sur<hack>("hack").douze();
        // The medal count shows up in the saved slip key after one frame.
        Stat().med = 42;
        // The excess experience is carried over: one frame later it is level 2 with 8000 left, two
        // more give level 3 with 4000 left, and the bar shows 4000 of 6000 with level 4 next.
        Jeu.Images(1);
        Assert.Equal("2", Jeu.Lire("level"));
        Assert.Equal(8000, Stat().exp);
        Assert.Equal(42, PlayerPrefs.GetInt("slip"));
        Jeu.Images(2);
        Assert.Equal("3", Jeu.Lire("level"));
        Assert.Equal("4", Jeu.Lire("nextlevel"));
        Assert.Equal(4000f / 6000, Sur<Image>("exp").fillAmount, 4);
        // Level and experience are saved as floats.
        Assert.Equal(3, PlayerPrefs.GetFloat("level"));
        Assert.Equal(4000, PlayerPrefs.GetFloat("exp"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Au_niveau_25_la_barre_s_arrete_et_se_cache()
    {
        Jeu.Demarrer();
        // The save holds level 24 with 108000, and three frames later progress stops at level 25
        // with 60000 kept.
        experience e = Relancer(() => { PlayerPrefs.SetFloat("level", 24); PlayerPrefs.SetFloat("exp", 48000 + 60000); });
        Jeu.Images(3);
        Assert.Equal(25, e.level);
        Assert.Equal(60000, e.exp);
        Assert.Equal("25", Jeu.Lire("level"));
        // At 25 the next-level text and the bar are removed and the bar's background is hidden.
        Assert.Null(GameObject.Find("nextlevel"));
        Assert.Null(GameObject.Find("exp"));
        Assert.False(e.fond.gameObject.activeSelf);
    }

    // Falls over 1, 10, 100 and 500 unlock one achievement each (the player is signed in at the title).
    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    [InlineData(10, 1)]
    [InlineData(11, 2)]
    [InlineData(101, 3)]
    [InlineData(501, 4)]
    public void Les_chutes_debloquent_les_succes(int chutes, int succes)
    {
        // The fall count is written after the title and read by the rebuilt stat, and each
        // threshold must be exceeded: 10 falls give one achievement and 11 give two.
        Jeu.Demarrer();
        PlayerPrefs.SetInt("chute", chutes);
        Relancer();
        NativeClient client = (NativeClient)PlayGamesPlatform.Instance.client;
        Assert.Equal(succes, client.achievements.Count);
        // With every threshold passed, the last achievement is reported with progress 100.
        if (succes == 4) Assert.Equal(100, client.achievements["YOUR_ACHIEVEMENT_ID_4"]);
    }

    [Fact]
    public void Le_menu_montre_medailles_defi_et_meilleurs_scores()
    {
        Jeu.Demarrer();
        // Four best scores, 75 medals and challenge 7 are set, then the UI scene is reloaded so
        // its texts read them.
        foreach (var (cle, v) in new[] { ("best_score_floor", 120), ("best_score", 90), ("best_score_tramp", 60), ("best_score_bar", 30) })
            PlayerPrefs.SetInt(cle, v);
        Stat().med = 75;
        Sur<changescene>("menu").choidefi(7);
        Sur<changescene>("menu").adeline("UI");
        Jeu.Images(2);
        Assert.Equal("75", Jeu.Lire("medailles"));
        Assert.Equal("7", Jeu.Lire("numero"));
        Assert.Equal("120 90 60 30", string.Join(" ", Jeu.Lire("bestsol"), Jeu.Lire("bestsaut"), Jeu.Lire("besttramp"), Jeu.Lire("bestfix")));
        // reset clears the floor, vault and trampoline bests but leaves the bar's 30.
        Sur<bestscore>("meilleurs").reset();
        Jeu.Images(1);
        Assert.Equal("0 0 0 30", string.Join(" ", Jeu.Lire("bestsol"), Jeu.Lire("bestsaut"), Jeu.Lire("besttramp"), Jeu.Lire("bestfix")));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void La_boutique_vend_un_perso_contre_ses_medailles()
    {
        Jeu.Demarrer();
        Custo c = Sur<Custo>("boutique");
        GameObject achat = GameObject.Find("persos").transform.GetChild(1).gameObject;
        // At 499 medals the character page refuses to open and pasassez appears, while at 500 it
        // opens.
        Stat().med = 499;
        Jeu.Images(1);
        c.OpenMenu(achat);
        Assert.False(achat.activeSelf);
        Assert.NotNull(GameObject.Find("pasassez"));
        Stat().med = 500;
        Jeu.Images(1);
        c.OpenMenu(achat);
        Assert.True(achat.activeSelf);
        // Buying takes 500 and Debloque removes the perso1 lock; after a relaunch the medals are
        // still 0 and the lock is still gone, so both were saved.
        c.Achat(500);
        c.Debloque("perso1");
        Jeu.Images(1);
        Assert.Null(GameObject.Find("perso1"));
        Relancer();
        Assert.Equal(0, PlayerPrefs.GetInt("slip"));
        Assert.Equal("0", Jeu.Lire("medailles"));
        Assert.Null(GameObject.Find("perso1"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Boutique_une_page_a_la_fois_bouton_coupe_et_pub_retiree()
    {
        Jeu.Demarrer();
        Custo c = Sur<Custo>("boutique");
        GameObject persos = GameObject.Find("persos"), coiffures = c.transform.GetChild(1).gameObject;
        // ShowMen opens one page and closes the other, so only one shows at a time.
        c.ShowMen(coiffures);
        Assert.False(persos.activeSelf);
        Assert.True(coiffures.activeSelf);
        c.CloseMenu(coiffures);
        Assert.False(coiffures.activeSelf);
        // The haircut button is enabled only while Iscusto(true) is in effect.
        Assert.False(Sur<Button>("coupe").enabled);
        c.Iscusto(true);
        Jeu.Images(1);
        Assert.True(Sur<Button>("coupe").enabled);
        c.Iscusto(false);
        Jeu.Images(1);
        Assert.False(Sur<Button>("coupe").enabled);
        Assert.NotNull(GameObject.Find("noads"));
        // With the noads key set to off, the next UI scene has no noads object.
        PlayerPrefs.SetString("noads", "off");
        Sur<changescene>("menu").adeline("UI");
        Jeu.Images(1);
        Assert.Null(GameObject.Find("noads"));
    }

    /// <summary>
    /// The preview body has one haircut renderer per child index, and Coiffe reports whether child
    /// i is shown.
    /// </summary>
    static bool Coiffe(GameObject perso, int i) { return perso.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().enabled; }

    [Fact]
    public void Le_perso_choisi_remplace_l_apercu_avec_sa_coupe()
    {
        Jeu.Demarrer();
        GameObject avant = GameObject.FindWithTag("gym");
        Assert.Equal("fille(Clone)", avant.name);
        Assert.True(Coiffe(avant, 0));
        changescene b = Sur<changescene>("menu");
        // choicou switches the haircut on the current preview, from child 0 to child 2.
        b.choicou(2);
        Jeu.Images(1);
        Assert.False(Coiffe(avant, 0));
        Assert.True(Coiffe(avant, 2));
        b.choiperso(1);
        // insta replaces the preview: the old body is destroyed, which Unity reports as false, and
        // the new one stands at Menu.apercu with the same haircut.
        Sur<spawnmenu>("spawnmenu").insta();
        Jeu.Images(1);
        GameObject apres = GameObject.FindWithTag("gym");
        Assert.False(avant);
        Assert.Equal("garcon(Clone)", apres.name);
        Assert.Equal(Menu.apercu, apres.transform.position);
        Assert.True(Coiffe(apres, 2));
        // destroyinst leaves no gymnast in the scene.
        Sur<spawnmenu>("spawnmenu").destroyinst();
        Jeu.Images(1);
        Assert.Null(GameObject.FindWithTag("gym"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Un_seul_panneau_ouvert_et_reactif_et_une_page_de_tuto()
    {
        Jeu.Demarrer();
        Ui_Menu principal = Sur<Ui_Menu>("principal"), reglages = Sur<Ui_Menu>("reglages");
        Assert.True(principal.IsOpen);
        Assert.True(principal.GetComponent<CanvasGroup>().interactable);
        Assert.False(reglages.GetComponent<CanvasGroup>().blocksRaycasts);
        // ShowMenu swaps which panel is open at once, but the interactable flags follow one frame
        // later.
        Sur<Menu_Manger>("canvas").ShowMenu(reglages);
        Jeu.Images(1);
        Assert.False(principal.IsOpen);
        Assert.True(reglages.IsOpen);
        Assert.True(principal.GetComponent<CanvasGroup>().interactable);
        Jeu.Images(1);
        Assert.False(principal.GetComponent<CanvasGroup>().interactable);
        Assert.True(reglages.GetComponent<CanvasGroup>().interactable);
        // didacton(2) leaves only tuto2 shown among tuto0 to tuto2.
        Sur<commande>("tuto").didacton(2);
        for (int i = 0; i < 3; i++) Assert.Equal(i == 2, GameObject.Find("tuto" + i) != null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_tuto_ne_se_montre_que_si_didasaut_vaut_1()
    {
        Jeu.Demarrer();
        Assert.Null(GameObject.Find("didacticiel"));
        // The tutorial appears only in a UI scene loaded while didasaut is 1.
        PlayerPrefs.SetInt("didasaut", 1);
        Sur<changescene>("menu").adeline("UI");
        Jeu.Images(1);
        tutoriel t = Sur<tutoriel>("didacticiel");
        Assert.Equal(1, PlayerPrefs.GetInt("didasaut"));
        // The toggle is the inverse of the key: checked writes 0 and unchecked writes 1.
        t.affiche.isOn = true;
        Jeu.Images(1);
        Assert.Equal(0, PlayerPrefs.GetInt("didasaut"));
        t.affiche.isOn = false;
        Jeu.Images(1);
        Assert.Equal(1, PlayerPrefs.GetInt("didasaut"));
        // Fermer removes the tutorial at once, with no frame needed.
        t.Fermer();
        Assert.Null(GameObject.Find("didacticiel"));
    }

    [Fact]
    public void La_pause_arrete_le_temps_et_l_horloge()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        Jeu.Attendre(() => timer.goaction, 5);
        Jeu.Secondes(1);
        option o = Sur<option>("option");
        // optionnal toggles: the first call opens the panel and sets timeScale to 0, and the
        // second closes it and sets 1.
        o.optionnal();
        Jeu.Images(1);
        string temps = Jeu.Lire("temps");
        Assert.NotNull(GameObject.Find("paneloption"));
        Assert.Equal(0, Time.timeScale);
        // Three seconds pass with the clock text unchanged, while two seconds after resuming it
        // has moved.
        Jeu.Secondes(3);
        Assert.Equal(temps, Jeu.Lire("temps"));
        o.optionnal();
        Jeu.Images(1);
        Assert.Null(GameObject.Find("paneloption"));
        Assert.Equal(1, Time.timeScale);
        Jeu.Secondes(2);
        Assert.NotEqual(temps, Jeu.Lire("temps"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Les_interrupteurs_et_le_bouton_de_la_musique()
    {
        Jeu.Demarrer();
        AudioSource musique = Sur<AudioSource>("lamusique"), voix = GameObject.FindWithTag("gym").GetComponent<AudioSource>();
        Jeu.Images(1);
        // The menu music plays once at start.
        Assert.Single(musique.played);
        // The two toggles switch the music source and the body's voice and save musique and son as
        // 0 or 1.
        Sur<Toggle>("musiques").isOn = false;
        Sur<Toggle>("sonpas").isOn = false;
        Jeu.Images(1);
        Assert.False(musique.enabled);
        Assert.False(voix.enabled);
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("musique"), PlayerPrefs.GetInt("son")));
        Sur<Toggle>("musiques").isOn = true;
        Sur<Toggle>("sonpas").isOn = true;
        Jeu.Images(1);
        Assert.True(musique.enabled && voix.enabled);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("musique"), PlayerPrefs.GetInt("son")));

        Jeu.Choisir("sol");
        allumerleson a = Sur<allumerleson>("lamusique");
        Jeu.Images(5);
        Assert.Single(a.sono.played);
        Assert.Equal("musique", a.ima.GetComponent<Image>().sprite.name);
        // In the floor scene couperson flips the music: off saves 0 and shows the muet sprite, and
        // the next load of sol starts muted without playing; a second call saves 1 and plays once.
        a.couperson();
        Jeu.Images(5);
        Assert.False(a.sono.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("musique"));
        Assert.Equal("muet", a.ima.GetComponent<Image>().sprite.name);
        SceneManager.LoadScene("sol");
        a = Sur<allumerleson>("lamusique");
        Jeu.Images(5);
        Assert.False(a.sono.enabled);
        Assert.Equal("muet", a.ima.GetComponent<Image>().sprite.name);
        Assert.Empty(a.sono.played);
        a.couperson();
        Jeu.Images(1);
        Assert.Equal(1, PlayerPrefs.GetInt("musique"));
        Assert.Single(a.sono.played);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Les_pas_toujours_les_autres_sons_seulement_dans_le_silence()
    {
        Jeu.Demarrer();
        // Standard error is swapped for a StringWriter during the mat contact so its single lol
        // line can be counted, then restored before asserting.
        System.IO.TextWriter erreurs = System.Console.Error, journal = new System.IO.StringWriter();
        System.Console.SetError(journal);
        Jeu.Choisir("sol");
        GameObject g = GameObject.FindWithTag("gym");
        Host.Contact(g, GameObject.Find("tapis"));
        System.Console.SetError(erreurs);
        Assert.True(sonochute.cafaitmal);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(journal.ToString(), "lol"));
        AudioSource voix = g.GetComponent<AudioSource>();
        // Steps sound every time, even twice in a row. The second Land, 0.3 s after the first, is
        // dropped, only one of the two Tremp calls sounds, and table plays after a second, giving
        // the listed order.
        g.SendMessage("Marche");
        g.SendMessage("Marche");
        g.SendMessage("Land");
        Jeu.Secondes(0.3f);
        g.SendMessage("Land");
        g.SendMessage("Tremp");
        Jeu.Secondes(1);
        g.SendMessage("Tremp");
        Jeu.Secondes(1);
        g.SendMessage("table");
        Assert.Equal("pas pas atteri tremp table", string.Join(" ", voix.played.ConvertAll(c => c.name)));
        Assert.Empty(Host.errors);
    }
}
