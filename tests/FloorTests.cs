/*
 * Drives the floor exercise end to end in its three scenes and checks score, records, rewards and
 * posture by reading shared static state after frames run. Each test starts a fresh run with
 * Entrer, acts through the Sol and Jeu helpers, and advances time by frames or seconds before
 * asserting. Callbacks added to Jeu.moteur, including the one Pas installs, sample values every
 * frame. Several counters rise and reset to zero within a couple of frames, so a single read
 * afterward would miss them. Sauter fixes the body's tilt in mid-air so a landing angle can be
 * chosen exactly, and most tests end by requiring Host.errors to be empty.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The floor jobs through the example's scenes "sol", "competition" and "tutosol".
public class FloorTests
{
    // A fresh run into the scene (challenge defi), past the countdown where there is a clock.
    static GameObject Entrer(string scene, int defi = 0)
    {
        // Each run begins at the title so the scene is entered the way a player enters it, and
        // defi is passed to Choisir unchanged.
        Jeu.Demarrer();
        Jeu.Choisir(scene, defi);
        // The tutorial scene has no countdown to wait for, so two frames are enough there, while
        // the others block until timer.goaction turns on, with a limit of 5.
        if (scene == "tutosol") Jeu.Images(2);
        else Jeu.Attendre(() => timer.goaction, 5);
        // The returned body is whichever object carries the gym tag.
        return GameObject.FindWithTag("gym");
    }

    static string Posture(GameObject g)
    {
        // Unity components convert to false when absent, so the chain takes the first controller
        // the body carries, checking sol, then PlayerCompetition, then tutosol, and returns its
        // posture as text so the Theory can compare across the three scenes.
        sol s = g.GetComponent<sol>();
        PlayerCompetition c = g.GetComponent<PlayerCompetition>();
        return s ? s.Posture.ToString() : c ? c.Posture.ToString() : g.GetComponent<tutosol>().Posture.ToString();
    }

    // A small jump straight up whose body is held at angle degrees from upright until it lands.
    static void Sauter(GameObject g, float angle)
    {
        // A short upward run-up is fed before the vertical takeoff message, the same impultiona
        // takeoff the originality test uses.
        Sol.Elan(0.6f, 0, 100);
        g.SendMessage("impultiona");
        // The tilt is applied only once the body is above 0.05, in the air, so the landing is what
        // judges it.
        Jeu.Attendre(() => g.transform.position.y > 0.05f, 1);
        // Clearing the spin first keeps the set angle from drifting before touchdown, so an angle
        // of 30 lands at 30 and falls in the 20 to 45 band.
        g.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        g.transform.rotation = Quaternion.Euler(angle, 0, 0);
        // Landing is taken as the height coming back to 0.05 or below, with a limit of 3.
        Jeu.Attendre(() => g.transform.position.y <= 0.05f, 3);
    }

    // Each rise of the difficulty, with the change of execution in the same step.
    static List<(int, int)> Pas()
    {
        // d and x start at 0, matching a fresh run's counters, and then hold the previous frame's
        // difficulty and execution.
        int d = 0, x = 0;
        List<(int, int)> pas = new List<(int, int)>();
        Jeu.moteur.Add(() =>
        {
            // A step is recorded only in frames where difficulty changed, paired with that same
            // frame's execution change: a tucked quarter raising diff by 15 while exe drops 3
            // yields (15, -3), and an execution change alone records nothing.
            if (scoremanagerfloor.diff != d) pas.Add((scoremanagerfloor.diff - d, scoremanagerfloor.exe - x));
            d = scoremanagerfloor.diff; x = scoremanagerfloor.exe;
        });
        // The list is returned empty and fills as later frames run, so it must be created before
        // the move it measures.
        return pas;
    }

    /// <summary>
    /// Challenge 1 asks for one back salto, as the requirement text shows, and the round-off flip
    /// is counted once in nbsaltoar and not at all in nbsalto.
    /// </summary>
    [Fact]
    public void Une_rondade_flip_reussit_le_defi_1_rapporte_100_exp_30_medailles_et_clot_la_manche()
    {
        GameObject g = Entrer("sol", 1);
        Assert.Equal("0 Front 1 Back 0 Half-spin", Jeu.Lire("exi"));
        experience e = GameObject.Find("stat").GetComponent<experience>();
        Sol.Rondade(0.85f);
        Assert.True(g.GetComponent<sol>().land);
        // Experience and medals are read after landing but before the two frames in which the
        // reward is added, so the +100 and +30 are measured from here.
        float exp = e.exp;
        int med = e.med;
        Jeu.Images(2);
        Assert.Equal(1, Notefloor.nbsaltoar);
        Assert.Equal(0, Notefloor.nbsalto);
        Assert.Equal("PASSED", Jeu.Lire("exigence"));
        // Passing moves the saved challenge from 1 to 2, and the run ends at once: the clock shows
        // result, the score panel gets finish and timer.goaction turns off.
        Assert.Equal(2, PlayerPrefs.GetInt("Defi"));
        Assert.Equal(exp + 100, e.exp);
        Assert.Equal(med + 30, e.med);
        Assert.Equal("result", Jeu.Lire("temps"));
        Assert.True(GameObject.Find("Panelscore").GetComponentInChildren<Animator>().GetBool("finish"));
        Assert.False(timer.goaction);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// A front salto is counted but does not meet challenge 1, which stays saved as 1.
    /// </summary>
    [Fact]
    public void Un_salto_avant_ne_remplit_pas_le_defi_1_et_les_comptes_repartent_de_zero()
    {
        Entrer("sol", 1);
        int vus = 0;
        // The peak is kept because nbsalto is back at 0 two frames after landing, and vus >= 1
        // proves the salto was counted before that reset.
        Jeu.moteur.Add(() => vus = Math.Max(vus, Notefloor.nbsalto));
        Sol.Salto(1.78f);
        Jeu.Images(2);
        Assert.True(vus >= 1);
        Assert.Equal(0, Notefloor.nbsalto);
        Assert.Equal("FAIL", Jeu.Lire("exigence"));
        Assert.Equal(1, PlayerPrefs.GetInt("Defi"));
    }

    /// <summary>
    /// The bonus label's visible span is timed from the first frame it shows to the first frame it
    /// hides.
    /// </summary>
    [Fact]
    public void Une_vrille_compte_au_defi_2_et_chaque_quart_note_avec_un_bonus_x1_qui_retombe_apres_2_s()
    {
        Entrer("sol", 2);
        Text bonus = GameObject.Find("Bonus").GetComponent<Text>();
        float debut = -1, fin = -1;
        Jeu.moteur.Add(() =>
        {
            // debut and fin start at -1 as not-yet-seen marks, so only the first show and the
            // first hide are kept.
            if (bonus.enabled && debut < 0) debut = Time.time;
            if (!bonus.enabled && debut >= 0 && fin < 0) fin = Time.time;
        });
        List<(int, int)> pas = Pas();
        Sol.Vrille(1.8f);
        // Two seconds let the label hide again before its span is checked, and passing challenge 2
        // saves 3.
        Jeu.Secondes(2);
        // A quarter twist adds 10; the fourth adds 10 more per bonus.
        Assert.Contains((10, 0), pas);
        Assert.Contains((20, 0), pas);
        Assert.Equal("x 1", bonus.text);
        Assert.InRange(fin - debut, 1.95f, 2.05f);
        Assert.True(Notefloor.nbvrille >= 1);
        Assert.Equal("PASSED", Jeu.Lire("exigence"));
        Assert.Equal(3, PlayerPrefs.GetInt("Defi"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Without a challenge the score is difficulty plus execution at originality x 1, and it
    /// becomes the saved best, the first local board line and the score sent to the Play Games
    /// client.
    /// </summary>
    [Fact]
    public void Un_salto_est_note_par_quarts_de_tour_et_son_record_est_garde_classe_et_envoye()
    {
        Entrer("sol");
        List<(int, int)> pas = Pas();
        Sol.Salto(1.78f);
        Jeu.Images(2);
        // A tucked quarter: 15 and -3 in execution; an open one: 15 + 7.
        Assert.Contains((15, -3), pas);
        Assert.Contains((22, 0), pas);
        // Every recorded step must be one of the two quarter kinds, so no other difficulty change
        // happens during the salto.
        Assert.All(pas, p => Assert.True(p == (15, -3) || p == (22, 0)));
        int score = scoremanagerfloor.diff + scoremanagerfloor.exe;
        Assert.Equal("X 1", Jeu.Lire("originalite"));
        Assert.Equal("" + score, Jeu.Lire("scorer"));
        Assert.Equal(score, PlayerPrefs.GetInt("best_score_floor"));
        // The local board line gives rank, saved name and score in that order.
        Assert.Equal("1. " + PlayerPrefs.GetString("name") + " " + score, leadbordsol.GetPosition(0));
        Assert.Equal(score, ((NativeClient)PlayGamesPlatform.Instance.client).scores["YOUR_LEADERBOARD_ID"]);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Five takeoffs alternate between the vertical and forward kinds: repeating a kind leaves
    /// originality unchanged and each switch raises it by one, giving 1, 1, 2, 2, 3.
    /// </summary>
    [Fact]
    public void Chaque_nouveau_genre_de_mouvement_a_la_suite_eleve_l_originalite()
    {
        Entrer("sol");
        List<int> orgi = new List<int>();
        foreach ((float dx, float dy, string depart) in new[] { (0f, 100f, "impultiona"), (0f, 100f, "impultiona"), (100f, 0f, "impultion"), (100f, 0f, "impultion"), (0f, 100f, "impultiona") })
        {
            // Each run-up points the way of the takeoff that follows: 0, 100 for impultiona and
            // 100, 0 for impultion.
            Sol.Elan(0.4f, dx, dy);
            Sol.Envol(depart, 0, 0);
            // Five frames let the move register before originality is read.
            Jeu.Images(5);
            orgi.Add(scoremanagerfloor.orgi);
        }
        Assert.Equal(new[] { 1, 1, 2, 2, 3 }, orgi);
        // After the five takeoffs the body must still be on the mat, before 12 along z.
        Assert.True(GameObject.FindWithTag("gym").transform.position.z < 12);
        // The shown score is multiplied by the final originality, here 3.
        Assert.Equal("" + (scoremanagerfloor.diff + scoremanagerfloor.exe) * 3, Jeu.Lire("scorer"));
    }

    [Fact]
    public void Une_chute_coute_75_compte_une_chute_met_le_corps_en_pantin_et_releve_3_s_plus_tard()
    {
        GameObject g = Entrer("sol");
        sol s = g.GetComponent<sol>();
        GameObject os = g.GetComponentInChildren<BoxCollider>().gameObject;
        // A 60 degree landing is beyond the 45 degree band, so in the free scene it is a fall that
        // costs 75 and is saved in chute.
        Sauter(g, 60);
        Jeu.Images(1);
        Assert.Equal(sol.posture.wait, s.Posture);
        Assert.Equal(-75, scoremanagerfloor.exe);
        Assert.Equal(1, PlayerPrefs.GetInt("chute"));
        // The fall moves collision from the capsule to the bone collider.
        Assert.False(s.caps.enabled);
        Assert.True(os.GetComponent<BoxCollider>().enabled);
        Assert.True(os.GetComponent<Rigidbody>().isKinematic);
        // The wait lasts 3 s: the body is still waiting at 2.9 s and standing at 3.1 s, and by
        // then the bone collider is off and its Rigidbody no longer kinematic.
        Jeu.Secondes(2.9f);
        Assert.Equal(sol.posture.wait, s.Posture);
        Jeu.Secondes(0.2f);
        Assert.Equal(sol.posture.Standing, s.Posture);
        Assert.False(os.GetComponent<BoxCollider>().enabled);
        Assert.False(os.GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(Host.errors);
    }

    // The landing bands: under 20 degrees clean, 20 to 45 costs 20, beyond 45 a fall that waits 3 s.
    [Theory]
    [InlineData("sol", 10, 0, "Standing")]
    [InlineData("sol", 30, -20, "Standing")]
    [InlineData("competition", 10, 0, "Standing")]
    [InlineData("competition", 30, -20, "Standing")]
    [InlineData("competition", 60, -25, "wait")]
    [InlineData("tutosol", 30, -20, "Standing")]
    [InlineData("tutosol", 60, -25, "wait")]
    public void Une_reception_penchee_coute_selon_son_angle(string scene, float angle, int cout, string posture)
    {
        // exe is read before the jump so only this landing's cost is compared; the free scene's 60
        // degree case is the Fact above, costing 75 instead of the 25 of the other scenes.
        GameObject g = Entrer(scene);
        int exe = scoremanagerfloor.exe;
        Sauter(g, angle);
        Assert.Equal(posture, Posture(g));
        Assert.Equal(cout, scoremanagerfloor.exe - exe);
        // After 3.1 s every case is standing again, and none of these landings is saved as a fall,
        // not even the 60 degree ones.
        Jeu.Secondes(3.1f);
        Assert.Equal("Standing", Posture(g));
        Assert.Equal(0, PlayerPrefs.GetInt("chute"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Sortir_du_tapis_coute_40_fait_clignoter_le_corps_et_ramene_au_spawner()
    {
        GameObject g = Entrer("sol");
        SkinnedMeshRenderer corps = g.GetComponentInChildren<SkinnedMeshRenderer>();
        bool cache = false;
        // Hiding is caught by sampling every frame, since the body is visible again by the time
        // Sortir returns.
        Jeu.moteur.Add(() => cache |= !corps.enabled);
        Sol.Sortir();
        Assert.Equal(-40, scoremanagerfloor.exe);
        Assert.Equal(1, PlayerPrefs.GetInt("chute"));
        Assert.True(cache);
        Assert.True(corps.enabled);
        Assert.Equal(sol.posture.Standing, g.GetComponent<sol>().Posture);
        // The body comes back standing, exactly on the spawner.
        Assert.Equal(GameObject.Find("spawner").transform.position, g.transform.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Tenir_le_doigt_remplit_la_jauge_le_lacher_la_vide_et_tourner_pivote_sur_place()
    {
        GameObject g = Entrer("sol");
        sol s = g.GetComponent<sol>();
        Image jauge = GameObject.Find("puissance").GetComponent<Image>();
        // Holding for 2.5 s fills the gauge to 1 and runs the body forward past -1 from its start
        // at -5.
        Jeu.Toucher();
        Jeu.Secondes(2.5f);
        Assert.Equal(1f, jauge.fillAmount);
        Assert.True(g.transform.position.z > -1);
        Jeu.Lacher();
        Jeu.Secondes(0.5f);
        // Half a second after release the gauge is near 0.75, so it drains about 0.5 per second.
        Assert.InRange(jauge.fillAmount, 0.74f, 0.77f);
        Vector3 ici = g.transform.position;
        Jeu.Toucher();
        // With the finger held, tourner turns the body to 270 in 0.9 s, about 100 degrees per
        // second one way, and tournerd for 0.45 s turns back the other way to 315.
        s.tourner(true);
        Jeu.Secondes(0.9f);
        Assert.InRange(g.transform.eulerAngles.y, 269, 271);
        s.tourner(false);
        s.tournerd(true);
        Jeu.Secondes(0.45f);
        s.tournerd(false);
        Jeu.Lacher();
        Assert.InRange(g.transform.eulerAngles.y, 314, 316);
        // Pivoting never moves the body, and after this hold the gauge reads 0.
        Assert.Equal(ici, g.transform.position);
        Assert.Equal(0f, jauge.fillAmount);
    }

    [Fact]
    public void Le_decompte_de_3_5_s_donne_le_depart_puis_80_s_de_chrono_menent_au_resultat()
    {
        Jeu.Demarrer();
        Jeu.Choisir("sol");
        GameObject g = GameObject.FindWithTag("gym");
        // The count shows 4 right after entering, and holding the finger before GO must not move
        // the body.
        Assert.Equal("4", Jeu.Lire("compte"));
        Jeu.Toucher();
        bool go = false;
        // go latches the GO text, which may show only briefly; the wait ends once it has been seen
        // and timer.goaction is on, at about 3.5 s.
        Jeu.Attendre(() => (go |= Jeu.Lire("compte") == "GO") && timer.goaction, 5);
        Assert.True(go);
        Assert.InRange(Time.time, 3.5f, 3.6f);
        // The clock starts at 1:20, that is 80 s, and the body is still at z -5.
        Assert.Equal("1:20", Jeu.Lire("temps"));
        Assert.Equal(-5f, g.transform.position.z);
        Jeu.Lacher();
        // 79.5 s leave 0:01, one more second ends the run, and after that a touch no longer moves
        // the body.
        Jeu.Secondes(79.5f);
        Assert.Equal("0:01", Jeu.Lire("temps"));
        Jeu.Secondes(1);
        Assert.Equal("result", Jeu.Lire("temps"));
        Assert.True(GameObject.Find("Panelscore").GetComponentInChildren<Animator>().GetBool("finish"));
        Vector3 ici = g.transform.position;
        Jeu.Toucher();
        Jeu.Secondes(1);
        Jeu.Lacher();
        Assert.Equal(ici, g.transform.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void En_competition_le_bouton_fait_courir_un_salto_se_recoit_et_le_sol_ramene_a_spawnfloor()
    {
        GameObject g = Entrer("competition");
        PlayerCompetition p = g.GetComponent<PlayerCompetition>();
        // A salto at 1.8 lands standing, with no execution cost.
        Sol.Salto(1.8f);
        Assert.Equal(PlayerCompetition.posture.Standing, p.Posture);
        Assert.True(p.land);
        Assert.Equal(0, scoremanagerfloor.exe);
        Sol.Sortir();
        Assert.Equal(-40, scoremanagerfloor.exe);
        // In this scene leaving the mat costs 40 and returns the body to spawnfloor instead of the
        // spawner.
        Assert.Equal(GameObject.Find("spawnfloor").transform.position, g.transform.position);
        // Here the mouse button drives the run: holding it for one second moves the body past
        // -4.9.
        Input.SetMouseButton(0, true);
        Jeu.Secondes(1);
        Input.SetMouseButton(0, false);
        Assert.True(g.transform.position.z > -4.9f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_tutoriel_dit_de_glisser_apres_l_elan_et_note_le_contact_du_sol()
    {
        GameObject g = Entrer("tutosol");
        Animator tuto = GameObject.Find("tuto").GetComponent<Animator>();
        Jeu.Toucher();
        // acompris stays off three frames into the run-up and is on within a second, and the swipe
        // then clears it.
        Jeu.Images(3);
        Assert.False(tuto.GetBool("acompris"));
        Jeu.Secondes(1);
        Assert.True(tuto.GetBool("acompris"));
        Jeu.Glisser(0, 100);
        Jeu.Images(1);
        Assert.False(tuto.GetBool("acompris"));
        Jeu.Lacher();
        // The takeoff ends on the floor with ausol set and the body standing.
        Sol.Envol("impultiona", 0, 360);
        Assert.True(tuto.GetBool("ausol"));
        Assert.Equal(tutosol.posture.Standing, g.GetComponent<tutosol>().Posture);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Au_tutoriel_le_sol_coute_40_libere_le_pantin_et_ramene_au_spawner()
    {
        GameObject g = Entrer("tutosol");
        tutosol t = g.GetComponent<tutosol>();
        GameObject os = g.GetComponentInChildren<BoxCollider>().gameObject;
        int exe = scoremanagerfloor.exe;
        Assert.True(os.GetComponent<Rigidbody>().isKinematic);
        Jeu.Toucher();
        // The finger is held until the posture turns to wait, with a limit of 10.
        Jeu.Attendre(() => t.Posture == tutosol.posture.wait, 10);
        Jeu.Lacher();
        Jeu.Images(1);
        // The ground costs 40 here and releases the ragdoll bone: its Rigidbody is no longer
        // kinematic and its collider is on.
        Assert.Equal(-40, scoremanagerfloor.exe - exe);
        Assert.True(GameObject.Find("tuto").GetComponent<Animator>().GetBool("ausol"));
        Assert.False(os.GetComponent<Rigidbody>().isKinematic);
        Assert.True(os.GetComponent<BoxCollider>().enabled);
        // Three seconds later the body is at the spawner, and the bone is kinematic with its
        // collider off again, as before the fall.
        Jeu.Secondes(3);
        Assert.Equal(GameObject.Find("spawner").transform.position, g.transform.position);
        Assert.True(os.GetComponent<Rigidbody>().isKinematic);
        Assert.False(os.GetComponent<BoxCollider>().enabled);
        Assert.Empty(Host.errors);
    }
}
