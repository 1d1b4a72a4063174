/*
 * Exercises the trampoline scene and its tutorial through the Jeu and Trampo helpers: the gymnast
 * is placed by hand, sent the grou and vri messages, and stepped by images or seconds. Progress is
 * read as Trampo.Phase strings, mainly "remonte" while rising off the bed and "air" after it.
 * Assertions check the trampo component, the static scoremanagertramp and timertrampo fields, the
 * notetrampoline bonus, experience medals, UI texts and the scores the NativeClient receives.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The trampoline and its tutorial, started as the example starts them.
public class TrampoTests
{
    /// <summary>
    /// Each scene test goes through title and menu first; the object tagged gym is the gymnast.
    /// </summary>
    static GameObject Scene(string nom) { Jeu.Demarrer(); Jeu.Choisir(nom); return GameObject.FindWithTag("gym"); }
    // The tutorial has no clock to wait for.
    static GameObject Go(string nom = "trampo") { GameObject g = Scene(nom); Jeu.Attendre(() => nom == "tutotramp" || timertrampo.goaction, 5); return g; }
    // Over the bed (or beside it), tilted about its side axis, coming down.
    static void Poser(GameObject g, float y, float penche, float x = 0)
    {
        // The z of -39 is the lane the fall-recovery tests expect the body to be put back on.
        g.transform.position = new Vector3(x, y, -39);
        // Yaw of 90 degrees first, then the tilt about world forward, so Penche reads back the
        // given tilt while it stays between 0 and 180.
        g.transform.rotation = Quaternion.AngleAxis(penche, Vector3.forward) * Quaternion.Euler(0, 90, 0);
        // Moving down at 5 m/s, so the body meets the bed on its way down.
        g.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
    }
    static string Phase(GameObject g) => Trampo.Phase(g);
    /// <summary>
    /// Degrees between body up and world up: 0 standing straight, 180 head down.
    /// </summary>
    static float Penche(GameObject g) => Vector3.Angle(g.transform.up, Vector3.up);
    // A swipe while rising, then up to the air.
    static void Glisser(GameObject g, float dx)
    {
        // The swipe is given during remonte; the helper returns once the phase has reached air.
        Jeu.Attendre(() => Phase(g) == "remonte", 3);
        Jeu.Glisser(dx, 0);
        Jeu.Images(1);
        Jeu.Lacher();
        Jeu.Attendre(() => Phase(g) == "air", 2);
    }
    /// <summary>
    /// Finds a scene object by name and returns one of its components.
    /// </summary>
    static T De<T>(string nom) => GameObject.Find(nom).GetComponent<T>();

    [Fact]
    public void Rebond_puis_salto_groupe_retombe_droit_boutons_en_l_air()
    {
        GameObject g = Go();
        // The first bounce has no swipe and checks the bounce clip; after the second, the grouper
        // button is gone one image later, the body rises within 1 degree of upright and the
        // vriller button shows once in the air.
        Trampo.Rebond(0, 0, false);
        Assert.Contains(De<AudioSource>("model").played, c => c.name == "rebond");
        Trampo.Rebond(100, 1.2f, false);
        Jeu.Images(1);
        Assert.Null(GameObject.Find("grouper"));
        Jeu.Attendre(() => Phase(g) == "remonte", 3);
        Assert.True(Penche(g) < 1);
        Jeu.Attendre(() => Phase(g) == "air", 3);
        Jeu.Images(1);
        Assert.NotNull(GameObject.Find("vriller"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void La_charge_plafonne_a_20_et_pousse_le_rebond()
    {
        GameObject g = Go();
        trampo t = g.GetComponent<trampo>();
        // Held touch for 25 images while falling from 9 m: charge stops at 20.
        Poser(g, 9, 0);
        Jeu.Toucher();
        Jeu.Images(25);
        Assert.Equal(20, t.charge);
        Jeu.Attendre(() => Phase(g) == "remonte", 2);
        // One image into remonte, velocity gains 0.8 on top of one image of gravity (9.81 × 0.02
        // s), and charge is back to 0, so it is spent in a single image.
        float v = t.rb.velocity.y;
        Jeu.Images(1);
        Assert.Equal(v + 0.8f - 9.81f * 0.02f, t.rb.velocity.y, 3);
        Assert.Equal(0, t.charge);
    }

    [Theory]
    [InlineData(100, 1)]
    [InlineData(-100, -1)]
    [InlineData(0, 0)]
    public void Le_glissement_donne_le_sens_du_salto_que_la_vrille_demande(float dx, int sens)
    {
        // Worked cases: dx 100 gives sens 1, dx -100 gives -1, no swipe gives 0.
        GameObject g = Go();
        Poser(g, 10, 0);
        Glisser(g, dx);
        Vector3 epaules = g.transform.right;
        g.SendMessage("vri", true);
        Jeu.Images(5);
        // vri turns the shoulder axis by more than 10 degrees only after a swipe.
        Assert.Equal(dx != 0, Vector3.Angle(epaules, g.transform.right) > 10);
        g.SendMessage("grou", true);
        Jeu.Images(5);
        Assert.False(trampo.vriller);
        // up.x is rounded to 2 places so a straight body reads as sign 0.
        Assert.Equal(sens, Math.Sign(Math.Round(g.transform.up.x, 2)));
    }

    [Fact]
    public void Chute_sur_le_dos_moins_50_et_retour_a_10_m_2_s_apres()
    {
        GameObject g = Go();
        var note = De<notetrampoline>("calculnote");
        Trampo.Rebond(0, 0, false);
        // This second bounce ends on the back: the capsule collider switches off, exe drops by 50
        // and the bonus set to 3 just before is cleared.
        Trampo.Rebond(100, 0.6f, false);
        int exe = scoremanagertramp.exe;
        note.bonus = 3;
        Jeu.Attendre(() => !g.GetComponent<CapsuleCollider>().enabled, 2);
        Assert.Equal(exe - 50, scoremanagertramp.exe);
        Assert.Equal(0, note.bonus);
        // Still lying at height 0 after 1.9 s; by 2.1 s back in air at (0, 10, -39), upright,
        // shoulders along z.
        Jeu.Secondes(1.9f);
        Assert.Equal(0, g.transform.position.y);
        Jeu.Secondes(0.2f);
        Assert.Equal("air", Phase(g));
        Assert.True(Vector3.Distance(new Vector3(0, 10, -39), g.transform.position) < 0.1f && Penche(g) < 0.1f && Mathf.Abs(g.transform.right.z) > 0.99f);
        Assert.Empty(Host.errors);
    }

    // In both scenes: tilted, the bounce pushes along the body; facing ahead (the rotation's y is 0),
    // a fall on the back comes back sideways.
    [Theory]
    [InlineData("trampo")]
    [InlineData("tutotramp")]
    public void Penche_le_rebond_pousse_le_long_du_corps(string nom)
    {
        GameObject g = Go(nom);
        Poser(g, 9, 40);
        Jeu.Toucher();
        Jeu.Attendre(() => Phase(g) == "remonte", 2);
        Rigidbody rb = g.GetComponent<Rigidbody>();
        Vector3 v = rb.velocity, haut = g.transform.up;
        Jeu.Images(1);
        // Adding one image of gravity back leaves only the bounce push, which must lie within 1
        // degree of the body's up taken before it.
        Assert.True(Vector3.Angle(rb.velocity - v + 9.81f * 0.02f * Vector3.up, haut) < 1);
    }

    [Theory]
    [InlineData("trampo")]
    [InlineData("tutotramp")]
    public void Face_en_avant_une_chute_sur_le_dos_revient_de_cote(string nom)
    {
        GameObject g = Go(nom);
        Poser(g, 4.9f, 0);
        // Pitched 120 degrees about x with yaw 0, dropped from 4.9 m onto the back.
        g.transform.rotation = Quaternion.Euler(120, 0, 0);
        Assert.True(Jeu.Attendre(() => !g.GetComponent<CapsuleCollider>().enabled, 2));
        Jeu.Secondes(2.1f);
        Assert.True(Mathf.Abs(g.transform.right.z) > 0.99f);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(20, 0, 0)]
    [InlineData(40, 0, 0)]
    [InlineData(108, 0, 0)]
    [InlineData(112, 0, -50)]
    [InlineData(0, 3, -100)]
    public void Pres_du_lit_redresse_a_110_ou_sur_le_sol_tombe(float penche, float x, int cout)
    {
        GameObject g = Go();
        Poser(g, 4.9f, penche, x);
        Jeu.Images(1);
        // Worked: 20 is straightened to 0 in one image; 40, 108 and 112 keep their tilt.
        Assert.Equal(penche <= 30 ? 0 : penche, Penche(g), 1);
        Jeu.Images(40);
        // 108 lands at no cost, 112 costs 50, and x = 3 beside the bed costs 100.
        Assert.Equal(cout, scoremanagertramp.exe);
        Assert.Equal(cout == 0, g.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(cout != 0, De<Collider>("Abdomen").enabled);
        Assert.Equal(cout == 0, De<Rigidbody>("Abdomen").isKinematic); // in remonte after the bounce
        // A fall turns the capsule off, the abdomen collider on, and freezes the body; a good
        // landing keeps the abdomen kinematic.
        Assert.Equal(cout != 0, g.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll);
    }

    [Fact]
    public void Des_vrilles_font_la_note_le_bonus_et_les_medailles()
    {
        Go();
        // This bounce must leave a "x 2" bonus, the scorer showing diff, and at least 4 medals.
        Trampo.Rebond(-100, 0, true);
        Assert.Equal(("x 2", "" + scoremanagertramp.diff), (Jeu.Lire("Bonus"), Jeu.Lire("scorer")));
        Assert.True(De<experience>("stat").med >= 4);
    }

    // High in the air: the tests turn the body by quarters.
    static GameObject EnLair()
    {
        GameObject g = Go();
        Poser(g, 100, 0);
        // Set to air directly at 100 m so the turns are scored with no landing in between.
        g.GetComponent<trampo>().situation = trampo.trajet.air;
        return g;
    }

    [Theory]
    [InlineData(false, 22, 0, 10, 1)]
    [InlineData(true, 15, -3, 5, 0)]
    public void Un_quart_de_salto_tendu_ou_groupe(bool groupe, int diff, int exe, int exp, int med)
    {
        GameObject g = EnLair();
        experience e = De<experience>("stat");
        (float, int) avant = (e.exp, e.med);
        g.SendMessage("grou", groupe);
        // 95 degrees about forward is just past one quarter salto. Straight: diff 22, exe 0, +10
        // exp, +1 medal; grouped: diff 15, exe -3, +5 exp, no medal.
        g.transform.rotation = Quaternion.AngleAxis(95, Vector3.forward) * g.transform.rotation;
        Jeu.Images(1);
        Assert.Equal((diff, exe), (scoremanagertramp.diff, scoremanagertramp.exe));
        Assert.Equal((avant.Item1 + exp, avant.Item2 + med), (e.exp, e.med));
    }

    [Fact]
    public void Chaque_quatrieme_quart_de_vrille_monte_le_bonus_jusqu_a_son_delai()
    {
        GameObject g = EnLair();
        var note = De<notetrampoline>("calculnote");
        var e = De<experience>("stat");
        int med = e.med;
        for (int i = 1; i <= 8; i++)
        {
            // Each 95-degree turn about up counts as one quarter twist.
            g.transform.rotation = Quaternion.AngleAxis(95, Vector3.up) * g.transform.rotation;
            Jeu.Images(1);
            // After the fourth quarter: bonus 1, diff 50, bonus text still hidden.
            if (i == 4) Assert.Equal((1, 50, false), (note.bonus, scoremanagertramp.diff, De<Text>("Bonus").enabled));
        }
        // After eight quarters: bonus 2, diff 110, four more medals; the text shows "x 2" one
        // image later.
        Assert.Equal((2, 110, med + 4), (note.bonus, scoremanagertramp.diff, e.med));
        Jeu.Images(1);
        Assert.Equal(("x 2", "110"), (Jeu.Lire("Bonus"), Jeu.Lire("scorer")));
        // The bonus holds at 2.9 s and is gone by 3.1 s, its text hidden again.
        Jeu.Secondes(2.9f);
        Assert.Equal(2, note.bonus);
        Jeu.Secondes(0.2f);
        Assert.Equal(0, note.bonus);
        Assert.False(De<Text>("Bonus").enabled);
    }

    [Fact]
    public void Apres_decompte_et_90_s_le_record_est_garde_classe_et_publie()
    {
        GameObject g = Scene("trampo");
        // grou sent during the countdown must not leave trampo.grouper set.
        g.SendMessage("grou", true);
        string vu = "";
        bool boutons = false;
        // Appends each new compte reading once, so the countdown reads "4 3 2 1 0 GO ", and notes
        // whether the grouper button ever showed.
        Jeu.Attendre(() => { string c = Jeu.Lire("compte") + " "; if (!vu.EndsWith(c)) vu += c; boutons |= GameObject.Find("grouper"); return timertrampo.goaction; }, 5);
        Assert.Equal("4 3 2 1 0 GO ", vu);
        Assert.False(boutons || trampo.grouper);
        Jeu.Images(1);
        Assert.Equal("1:30", Jeu.Lire("temps"));
        Trampo.Rebond(100, 1.2f, false);
        // The round's score is diff plus exe after one bounce; the assertions below expect it
        // saved as best, ranked first and reported.
        int score = scoremanagertramp.diff + scoremanagertramp.exe;
        Assert.True(Jeu.Attendre(() => !timertrampo.goaction, 90));
        Jeu.Images(2);
        Assert.Equal("result", Jeu.Lire("temps"));
        Assert.True(De<Animator>("Animator").GetBool("finish"));
        Assert.Equal(score, PlayerPrefs.GetInt("best_score_tramp"));
        Assert.Equal("1.  " + score, leadboardtrampo.GetPosition(0));
        Assert.Equal(score, ((NativeClient)PlayGamesPlatform.Instance.client).scores["LEADERBOARD_ID_PLACEHOLDER"]);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, g.GetComponent<Rigidbody>().constraints);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1000, 0)]
    public void Hors_connexion_on_se_connecte_un_score_moindre_reste_hors(int meilleur, int classes)
    {
        Jeu.Demarrer();
        PlayerPrefs.SetInt("best_score_tramp", meilleur);
        Jeu.Choisir("trampo");
        // Takes the client from the activated platform to check sign-in and reports at the end.
        NativeClient client = (NativeClient)PlayGamesPlatform.Activate().client;
        Jeu.Attendre(() => timertrampo.goaction, 5);
        scoremanagertramp.diff = 50;
        // Waits past the 90 s round. Worked: best 0 and score 50 give best 50, one row, sign-in
        // and a report; best 1000 stays 1000 with nothing ranked or reported.
        Jeu.Attendre(() => !timertrampo.goaction, 91);
        Jeu.Images(2);
        Assert.Equal(Math.Max(meilleur, 50), PlayerPrefs.GetInt("best_score_tramp"));
        Assert.Equal(classes, leadboardtrampo.lenght);
        Assert.Equal(classes == 1, client.signedIn);
        Assert.Equal(classes == 1, client.scores.ContainsKey("LEADERBOARD_ID_PLACEHOLDER"));
    }

    [Fact]
    public void Le_tutoriel_rebondit_sans_chrono_ni_note_et_se_releve_d_une_chute()
    {
        GameObject g = Scene("tutotramp");
        Trampo.Rebond(0, 0, false);
        Trampo.Rebond(100, 0.6f, false);
        // In the tutorial the back fall happens too; one image later the abdomen collider is on.
        Assert.True(Jeu.Attendre(() => !g.GetComponent<CapsuleCollider>().enabled, 2));
        Jeu.Images(1);
        Assert.True(De<Collider>("Abdomen").enabled);
        // After 2 s the body is back in air at 10 m, with no clock or score involved.
        Jeu.Secondes(2);
        Assert.Equal("air", Phase(g));
        Assert.True(Vector3.Distance(new Vector3(0, 10, -39), g.transform.position) < 0.1f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Tutoriel_groupe_autour_des_epaules_et_vrille_autour_du_corps()
    {
        GameObject g = Scene("tutotramp");
        Glisser(g, 100);
        Vector3 epaules = g.transform.right;
        g.SendMessage("grou", true);
        Jeu.Images(10);
        g.SendMessage("grou", false);
        // Grouping turns about the shoulders, so their axis moves under 1 degree.
        Assert.True(Vector3.Angle(epaules, g.transform.right) < 1);
        g.SendMessage("vri", true);
        Jeu.Images(10);
        // Twisting turns about the body, keeping its up perpendicular to the old shoulder axis.
        Assert.Equal(0, Vector3.Dot(epaules, g.transform.up), 2);
    }
}
