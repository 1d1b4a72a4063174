/*
 * Checks the vault scene by steering the saut component directly: pressing run, setting its phase,
 * rotating or moving the body and faking contacts with tagged objects. Salle enters the scene
 * through the title and menu. EnVol puts the body high above every surface in a chosen phase so
 * only its rotation is scored. Premier runs to 600 speed until the first flight. Results come from
 * the static scoremanager and Note values, the saved chute and best_score keys, and the bones'
 * collider and Rigidbody flags checked by Os.
 */
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using A = saut.action;

// The vault, started as the example starts it: title, menu, scene "saut".
public class SautTests
{
    static saut Salle()
    {
        Jeu.Demarrer();
        Jeu.Choisir("saut");
        // Two frames let the gymnast spawn before its saut is fetched.
        Jeu.Images(2);
        return GameObject.FindWithTag("gym").GetComponent<saut>();
    }
    // High in the air in the given phase, hands off the buttons.
    static saut EnVol(A phase)
    {
        saut s = Salle();
        // Releasing grou and vri leaves only the rotation the test sets, and height 100 keeps the
        // body clear of every surface.
        s.Action = phase; s.grou(false); s.vri(false);
        s.transform.position = new Vector3(0, 100, 0);
        return s;
    }
    // The run to 600, on to the first flight.
    static saut Premier()
    {
        saut s = Salle();
        // A press every three frames until speed reaches 600, then the first flight must begin
        // within 3.
        while (s.speed < 600) { s.cour(); Jeu.Images(3); }
        Assert.True(Jeu.Attendre(() => s.Action == A.premier, 3));
        return s;
    }
    static void Os(saut s, bool collision, bool cinematique)
    {
        // Only children carrying ragdolsaut count as bones, and each must match both flags.
        foreach (Transform t in s.transform)
            if (t.GetComponent<ragdolsaut>())
            {
                Assert.Equal(collision, t.GetComponent<Collider>().enabled);
                Assert.Equal(cinematique, t.GetComponent<Rigidbody>().isKinematic);
            }
    }

    [Fact]
    public void Chaque_appui_de_course_ajoute_17_et_la_vitesse_baisse_au_dela_de_200()
    {
        saut s = Salle();
        // Eleven presses reach 187 without loss, the twelfth gives 204, and that frame drops 0.3
        // to 203.7, so speed above 200 loses 0.3 per frame.
        for (int i = 0; i < 12; i++) { s.cour(); Jeu.Images(1); }
        Assert.Equal(203.7, s.speed, 3);
        float z = s.transform.position.z;
        Jeu.Images(1);
        Assert.Equal(203.4, s.speed, 3);
        // The gauge is speed over 1000, and the z step is speed times 0.02 times 0.02; both still
        // use 203.7, not the 203.4 reached in that frame.
        Assert.Equal(0.2037, GameObject.Find("puissance").GetComponent<Image>().fillAmount, 4);
        Assert.Equal(203.7 * 0.02 * 0.02, s.transform.position.z - z, 4);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_tremplin_lance_le_premier_vol_au_ralenti_et_le_toucher_groupe_ou_vrille()
    {
        saut s = Salle();
        while (s.speed < 600) { s.cour(); Jeu.Images(3); }
        // Past 600 the run enters preapel with the PreAp state playing, then the first flight with
        // an upward speed over 4.
        Assert.True(Jeu.Attendre(() => s.Action == A.preapel, 3));
        Assert.True(s.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("PreAp"));
        Assert.True(Jeu.Attendre(() => s.Action == A.premier, 2));
        Assert.True(s.GetComponent<Rigidbody>().velocity.y > 4);
        Jeu.Images(15);
        // Within 15 frames time slows below half speed.
        Assert.True(Time.timeScale < 0.5f);
        Vector3 avant = s.transform.up;
        float t = Time.time;
        // A touch on the left turns the body forward faster than 184 degrees per second of game
        // time without twisting, and one on the right twists it.
        Input.SetTouches(new Touch { position = new Vector2(200, 960) });
        Jeu.Images(10);
        Assert.True(Vector3.Angle(avant, s.transform.up) > 2 * 92 * (Time.time - t));
        Assert.Equal(0, s.transform.forward.x, 3);
        Input.SetTouches(new Touch { position = new Vector2(900, 960) });
        Jeu.Images(10);
        Assert.True(Mathf.Abs(s.transform.forward.x) > 0.2f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void La_table_relance_vers_le_second_vol_a_vitesse_normale_et_les_boutons_groupent_ou_vrillent()
    {
        saut s = Premier();
        // The table sets touchtable and sends the second flight upward faster than 3, and within
        // 20 frames time is back to 1.
        Assert.True(Jeu.Attendre(() => s.Action == A.second, 3));
        Assert.True(saut.touchtable);
        Assert.True(s.GetComponent<Rigidbody>().velocity.y > 3);
        Jeu.Images(20);
        Assert.Equal(1, Time.timeScale, 1);
        Vector3 avant = s.transform.up;
        float t = Time.time;
        // grou rotates faster than 200 degrees per second, and vri then twists.
        s.grou(true);
        Jeu.Images(5);
        Assert.True(Vector3.Angle(avant, s.transform.up) > 200 * (Time.time - t));
        s.grou(false); s.vri(true);
        Jeu.Images(5);
        Assert.True(Mathf.Abs(s.transform.forward.x) > 0.2f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_saut_de_l_exemple_se_recoit_debout_et_finit_le_panneau()
    {
        Salle();
        // Saut.Jouer plays the example vault to a landing with bonus 7, the panel finished, bones
        // idle and no fall saved.
        Saut.Jouer();
        saut s = GameObject.FindWithTag("gym").GetComponent<saut>();
        Assert.Equal(A.reception, s.Action);
        Assert.Equal(7, Note.bonus);
        Assert.True(GameObject.Find("Panelscore").GetComponent<Animator>().GetBool("finish"));
        Os(s, false, true);
        Assert.Equal(0, PlayerPrefs.GetInt("chute"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_saut_de_l_exemple_donne_difficulte_plus_execution_fois_bonus_et_le_meilleur_score()
    {
        Salle();
        Saut.Jouer();
        // The board line here is rank, two spaces and the score, without the player's name.
        int score = (scoremanager.diff + scoremanager.exe) * Note.bonus;
        Assert.True(scoremanager.diff >= 90);
        Assert.Equal("" + score, Jeu.Lire("scorer"));
        Assert.Equal(score, PlayerPrefs.GetInt("best_score"));
        Assert.Equal("1.  " + score, leadbord.GetPosition(0));
        Assert.Equal(score, ((NativeClient)PlayGamesPlatform.Instance.client).scores["YOUR_LEADERBOARD_ID"]);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(5, 0, 7, 0)]
    [InlineData(5, 20, 6, 0)]
    [InlineData(20, 0, 6, -50)]
    [InlineData(40, 0, 3, -75)]
    [InlineData(60, 0, 0, -100)]
    public void La_reception_sur_le_tapis_se_note_selon_l_angle_et_la_face(float roulis, float lacet, int bonus, int exe)
    {
        saut s = EnVol(A.second);
        saut.touchtable = true;
        // At 5 degrees of roll the bonus is 7, 20 degrees of yaw lowers it to 6, and 20, 40 and 60
        // degrees of roll give 6, 3 and 0 with exe -50, -75 and -100; bonus 0 is a fall saved in
        // chute.
        s.transform.rotation = Quaternion.Euler(0, lacet, roulis);
        Host.Contact(s.gameObject, GameObject.FindWithTag("Tapis"));
        Assert.Equal(bonus, Note.bonus);
        Assert.Equal(exe, scoremanager.exe);
        Assert.Equal(bonus == 0 ? A.chute : A.reception, s.Action);
        Assert.Equal(bonus == 0 ? 1 : 0, PlayerPrefs.GetInt("chute"));
    }

    [Fact]
    public void Apres_la_reception_le_corps_se_redresse_et_une_seconde_plus_tard_le_panneau_finit()
    {
        saut s = EnVol(A.second);
        saut.touchtable = true;
        s.transform.position = new Vector3(0, 0, 44);
        s.transform.rotation = Quaternion.Euler(0, 0, 8);
        Host.Contact(s.gameObject, GameObject.FindWithTag("Tapis"));
        Animator panneau = GameObject.Find("Panelscore").GetComponent<Animator>();
        // The panel finishes between 0.9 and 1.1 s after landing, and by then the body stands
        // within 2 degrees of upright, above 0.35.
        Jeu.Secondes(0.9f);
        Assert.False(panneau.GetBool("finish"));
        Os(s, false, true);
        Jeu.Secondes(0.2f);
        Assert.True(panneau.GetBool("finish"));
        Assert.True(Vector3.Angle(Vector3.up, s.transform.up) < 2);
        Assert.True(s.transform.position.y > 0.35f);
    }

    [Theory]
    [InlineData("Tapis", A.second, 600, false, 0, 1)]
    [InlineData("sol", A.second, 600, true, -200, 1)]
    [InlineData("Table", A.premier, 1000, false, 0, 1)]
    [InlineData("Table", A.second, 600, true, -200, 0)]
    [InlineData("tremplin", A.course, 600, false, -200, 0)]
    public void Les_chutes_coutent_et_se_comptent(string tag, A phase, float vitesse, bool table, int exe, int chutes)
    {
        saut s = EnVol(phase);
        s.speed = vitesse; saut.touchtable = table;
        // The mat before the table, or the table at 1000 in the first flight, is a fall that costs
        // nothing; the floor after the table costs 200 and counts; the table again in the second
        // flight, or the springboard during the run, costs 200 without counting.
        Host.Contact(s.gameObject, GameObject.FindWithTag(tag));
        Assert.Equal(A.chute, s.Action);
        Assert.Equal(exe, scoremanager.exe);
        Assert.Equal(chutes, PlayerPrefs.GetInt("chute"));
        // One frame after any fall the bones collide and are no longer kinematic.
        Jeu.Images(1);
        Os(s, true, false);
    }

    [Theory]
    [InlineData(false, 44, 0)]
    [InlineData(true, 30, -6)]
    public void Chaque_quart_de_salto_vaut_30_plus_14_tendu_ou_moins_6_groupe(bool groupe, int diff, int exe)
    {
        saut s = EnVol(A.second);
        s.grou(groupe);
        // 91 degrees of pitch is just past one quarter, so one frame scores a single quarter: 44
        // open, or 30 with -6 when grouped.
        s.transform.rotation = Quaternion.Euler(91, 0, 0);
        Jeu.Images(1);
        Assert.Equal(diff, scoremanager.diff);
        Assert.Equal(exe, scoremanager.exe);
    }

    [Fact]
    public void Chaque_quart_de_vrille_vaut_20_et_chaque_vrille_entiere_20_de_plus()
    {
        saut s = EnVol(A.premier);
        // Four quarter twists at 20 make 80, and completing the full turn adds 20, for 100.
        for (int i = 1; i <= 4; i++) { s.transform.rotation = Quaternion.Euler(0, 91 * i, 0); Jeu.Images(1); }
        Assert.Equal(100, scoremanager.diff);
    }

    [Theory]
    [InlineData(0, true, 270, true)]
    [InlineData(1000, true, 1000, false)]
    [InlineData(0, false, 270, true)]
    public void Un_meilleur_score_s_enregistre_et_se_rapporte_si_connecte(int ancien, bool connecte, int meilleur, bool rapporte)
    {
        Jeu.Demarrer();
        PlayerPrefs.SetInt("best_score", ancien);
        // When not connected Activate is called, and the client still ends signed in, but no score
        // reaches the leaderboard.
        if (!connecte) PlayGamesPlatform.Activate();
        Jeu.Choisir("saut");
        Jeu.Images(2);
        // (100 - 10) times 3 gives the 270 shown; a saved 1000 stays, and the local board gets an
        // entry only when 270 becomes the best.
        scoremanager.diff = 100; scoremanager.exe = -10; Note.bonus = 3;
        Jeu.Images(1);
        Assert.Equal("270", Jeu.Lire("scorer"));
        Assert.Equal(meilleur, PlayerPrefs.GetInt("best_score"));
        Assert.Equal(meilleur == 270 ? 1 : 0, leadbord.lenght);
        NativeClient c = (NativeClient)PlayGamesPlatform.Instance.client;
        Assert.Equal(rapporte, c.scores.ContainsKey("YOUR_LEADERBOARD_ID"));
        Assert.True(c.signedIn);
    }
}
