/*
 * Drives the high-bar event through the host from a fresh start and checks its rules frame by
 * frame: swinging onto and off the bar, releasing and regrasping, landings and falls with their
 * scores, the saved best score and its leaderboard report, keyboard control, held pushes and the
 * clock. Each test begins with Entrer, because Fixeplayer.Situation is static and outlives a test.
 * Most tests end by asserting that Host.errors stayed empty. Frappe, Poussee and Relevee wrap a
 * one-frame key press, a step measured with and without a held button, and the wait for a
 * replacement gymnast.
 */
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The high bar, started as the example starts it: title, menu, scene "barre", which loads "fixe".
public class BarreTests
{
    // A fresh run, as a new start of the game: notefix reads the bar's state before the new gymnast
    // sets it, so the state the last test left is put back to its first value.
    static Fixeplayer Entrer()
    {
        Fixeplayer.Situation = Fixeplayer.station.Standing;
        Jeu.Demarrer();
        Jeu.Choisir("barre");
        return Barre.Gymnaste();
    }
    /// <summary>
    /// Reads whether each button from Barre.Boutons is active, so one array comparison checks the
    /// whole panel at once.
    /// </summary>
    static bool[] Boutons(Fixeplayer f) { return System.Array.ConvertAll(Barre.Boutons(f), b => b.activeSelf); }
    static Rigidbody Jambes(Fixeplayer f) { return f.jambe.GetComponent<Rigidbody>(); }
    /// <summary>
    /// The cast throws InvalidCastException if the platform holds any client other than a
    /// NativeClient. The tests read and set its scores and signedIn through it.
    /// </summary>
    static NativeClient Client() { return (NativeClient)PlayGamesPlatform.Instance.client; }

    [Fact]
    public void Un_elan_mene_a_la_barre_puis_revient_debout()
    {
        Fixeplayer f = Entrer();
        Assert.Equal(new[] { false, true, true, false }, Boutons(f));   // avant, arriere, lacher, demitour
        f.courbettearriere();
        // One frame lets the scripts redraw the panel after the backward swing: avant shows,
        // arriere hides, lacher stays.
        Jeu.Images(1);
        Assert.Equal(new[] { true, false, true, false }, Boutons(f));
        Assert.True(Jeu.Attendre(() => Fixeplayer.Situation == Fixeplayer.station.OnBar, 2));
        Assert.True(f.transform.position.z < 0);
        Jeu.Images(1);
        Assert.Equal(new[] { true, true, true, true }, Boutons(f));
        Assert.True(Jeu.Attendre(() => Fixeplayer.Situation == Fixeplayer.station.Standing, 2));
        // DemiTour must be a half turn about the forward axis: up reverses (180° within 1°) while
        // forward keeps its direction (0° within 1°).
        Vector3 haut = f.transform.up, long_ = f.transform.forward;
        f.DemiTour();
        Assert.Equal(180, Vector3.Angle(haut, f.transform.up), 1);
        Assert.Equal(0, Vector3.Angle(long_, f.transform.forward), 1);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Lacher_puis_rattraper_la_barre_basse()
    {
        Fixeplayer f = Entrer();
        f.lacher();
        // lacher only lowers the grip's breakForce to 10. The joint itself is gone only after the
        // two frames that follow.
        Assert.Equal(10, f.bras.GetComponent<ConfigurableJoint>().breakForce);
        Jeu.Images(2);
        Assert.Equal(Fixeplayer.station.OnAir, Fixeplayer.Situation);
        Assert.Equal(new[] { false, false, false, false }, Boutons(f));
        Assert.Null(f.bras.GetComponent<ConfigurableJoint>());
        GameObject basse = GameObject.FindWithTag("barreinf");
        // Touching the low bar and then the bar brings the bonus to 3. Only one grip exists
        // afterwards, and it is on the low bar's rigidbody, so the second touch adds no joint.
        Host.Trigger(f.bras, basse);
        Host.Trigger(f.bras, GameObject.FindWithTag("barre"));
        Assert.Equal(3, notefix.bonus);
        Assert.Equal(Fixeplayer.station.OnBar, Fixeplayer.Situation);
        ConfigurableJoint[] prises = f.bras.GetComponents<ConfigurableJoint>();
        Assert.Single(prises);
        Assert.Same(basse.GetComponent<Rigidbody>(), prises[0].connectedBody);
        Text bonus = GameObject.Find("Bonus").GetComponent<Text>();
        Jeu.Images(1);
        Assert.True(bonus.enabled);
        Assert.Equal("x 3", bonus.text);
        // Together with the next check, this pins how long the bonus text stays shown: still on
        // after 7.9 s, off by 8.1 s.
        Jeu.Secondes(7.9f);
        Assert.True(bonus.enabled);
        Jeu.Secondes(0.2f);
        Assert.False(bonus.enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Une_reception_compte_puis_fixe_recharge_une_gymnaste()
    {
        Fixeplayer f = Entrer();
        f.lacher();
        Assert.True(Jeu.Attendre(() => jamberecep.recep, 1));
        Assert.Equal(60, scoremanagerfixe.diff);
        Assert.Equal(1, notefix.bonus);
        Jeu.Images(1);
        Assert.True(Jambes(f).isKinematic);
        // The clock text is saved so the last check can show that it kept running through the
        // reload.
        string temps = Jeu.Lire("temps");
        // At 2.9 s the same gymnast is still tagged gym. Relevee then allows only 0.2 more, which
        // bounds when the reload happens.
        Jeu.Secondes(2.9f);
        Assert.Same(f.gameObject, GameObject.FindWithTag("gym"));
        Fixeplayer neuve = Relevee(f);
        // The new gymnast starts afresh (recep false, Standing), but the difficulty of 60 carries
        // over.
        Assert.False(jamberecep.recep);
        Assert.Equal(Fixeplayer.station.Standing, Fixeplayer.Situation);
        Assert.Equal(60, scoremanagerfixe.diff);
        Assert.NotEqual(temps, Jeu.Lire("temps"));
        Assert.Empty(Host.errors);
    }
    /// <summary>
    /// Waits for the object tagged gym to change, then returns the new gymnast. A timeout fails the
    /// assertion.
    /// </summary>
    static Fixeplayer Relevee(Fixeplayer f)
    {
        Assert.True(Jeu.Attendre(() => GameObject.FindWithTag("gym") != f.gameObject, 0.2f));
        return Barre.Gymnaste();
    }

    [Fact]
    public void La_routine_marque_et_garde_le_record()
    {
        Entrer();
        Barre.Jouer();
        int score = scoremanagerfixe.diff + scoremanagerfixe.exe;
        // The difficulty must exceed 60 + 15 + 20 = 95.
        Assert.True(scoremanagerfixe.diff > 60 + 15 + 20);
        // The one total diff + exe must appear as the score text, the saved best, the best label
        // and the leaderboard entry.
        Assert.Equal("" + score, Jeu.Lire("scorer"));
        Assert.Equal(score, PlayerPrefs.GetInt("best_score_bar"));
        Assert.Equal("best : " + score, Jeu.Lire("bestpoint"));
        Assert.Equal(score, Client().scores["LEADERBOARD_BAR_ID"]);
        Assert.True(GameObject.Find("stat").GetComponent<experience>().med >= 3);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Le_clavier_pilote_la_gymnaste()
    {
        Fixeplayer f = Entrer();
        bouge k = f.GetComponent<bouge>();
        Rigidbody j = Jambes(f), jb = k.jambeb.GetComponent<Rigidbody>();
        Vector3 v = j.velocity;
        // The forward swing adds 7 along the gymnast's up axis to the legs' velocity, and
        // courbeavt adds 0.04, each checked to 3 decimals.
        k.courbetteavant();
        Assert.Equal(7, Vector3.Dot(j.velocity - v, f.transform.up), 3);
        v = j.velocity;
        k.courbeavt();
        Assert.Equal(0.04f, Vector3.Dot(j.velocity - v, f.transform.up), 3);
        foreach (KeyCode c in new[] { KeyCode.A, KeyCode.Z })
        {
            Vector3 a = j.velocity, b = jb.velocity;
            Frappe(c);
            // sens flips the sign so that one range serves both keys: A must push both legs
            // forward and Z backward, by 7 to 7.6 each.
            float sens = c == KeyCode.A ? 1 : -1;
            Assert.InRange(sens * Vector3.Dot(j.velocity - a, f.transform.forward), 7, 7.6f);
            Assert.InRange(sens * Vector3.Dot(jb.velocity - b, f.transform.forward), 7, 7.6f);
        }
        Vector3 haut = f.transform.up;
        Frappe(KeyCode.D);
        Assert.Equal(180, Vector3.Angle(haut, f.transform.up), 1);
        // E releases the grip as lacher does (breakForce 10), and two frames later the joint is
        // gone.
        Frappe(KeyCode.E);
        Assert.Equal(10, f.bras.GetComponent<ConfigurableJoint>().breakForce);
        Jeu.Images(2);
        Assert.Null(f.bras.GetComponent<ConfigurableJoint>());
        // Space freezes the legs and switches off the arm's collider. Q leaves the scene:
        // fixemanager is gone and a different gymnast exists.
        Frappe(KeyCode.Space);
        Assert.True(j.isKinematic);
        Assert.False(f.bras.GetComponent<BoxCollider>().enabled);
        Frappe(KeyCode.Q);
        Assert.Null(GameObject.Find("fixemanager"));
        Assert.NotSame(f.gameObject, Barre.Gymnaste().gameObject);
        Assert.Empty(Host.errors);
    }
    [Fact]
    public void Une_chute_coute_12_par_bonus_et_lache_le_pantin()
    {
        Fixeplayer f = Entrer();
        Host.Trigger(f.bras, GameObject.FindWithTag("barre"));   // the bar it holds: a bonus, no second grip
        Assert.Single(f.bras.GetComponents<ConfigurableJoint>());
        f.courbettearriere();
        float monte = 0;
        // Samples the legs' vertical speed at each check and stops once it turns from rising to
        // not rising, which is the top of the swing. monte holds the previous sample, so the first
        // check, with monte still 0, cannot pass.
        Jeu.Attendre(() => { bool haut = monte > 0 && Jambes(f).velocity.y <= 0; monte = Jambes(f).velocity.y; return haut; }, 2);
        f.lacher();   // at the top of the swing, leaning: the feet land askew, then the arm meets the mat
        Assert.True(Jeu.Attendre(() => ragdollfixe.isdead, 2));
        Assert.False(jamberecep.recep);
        Assert.Equal(-24, scoremanagerfixe.exe);
        Assert.Equal(0, scoremanagerfixe.diff);
        Assert.Equal(1, notefix.bonus);
        Jeu.Images(1);
        Assert.True(Jambes(f).isKinematic);
        // The three ragdoll parts go limp (not kinematic), while the legs' body checked just above
        // is frozen.
        foreach (ragdollfixe os in new[] { "Abdomen", "Bras", "Jambe" }.Select(n => GameObject.Find(n).GetComponent<ragdollfixe>()))
            Assert.False(os.GetComponent<Rigidbody>().isKinematic);
        Jeu.Secondes(2.9f);
        Relevee(f);
        // The reload clears isdead, but the -24 execution penalty stays.
        Assert.False(ragdollfixe.isdead);
        Assert.Equal(-24, scoremanagerfixe.exe);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Les_poussees_tenues_n_agissent_que_sur_la_barre()
    {
        Fixeplayer f = Entrer();
        // Off the bar, holding courbeta adds nothing. After Barre.Elan it adds 0.04 one way, and
        // courbetar adds 0.04 the other way.
        Assert.Equal(0, Poussee(f, f.courbeta), 4);
        Barre.Elan(f);
        Assert.Equal(0.04f, Poussee(f, f.courbeta), 4);
        Assert.Equal(-0.04f, Poussee(f, f.courbetar), 4);
    }
    // What a held button adds to the legs' velocity in one step, forward along the swing.
    static float Poussee(Fixeplayer f, System.Action<bool> bouton)
    {
        Rigidbody j = Jambes(f);
        Vector3 v = j.velocity;
        // A free frame first measures what a step adds on its own (gravity and the rest). The held
        // frame minus that leaves only the push. Projecting on -up counts a push along the swing
        // as positive, so a 0.04 push reads 0.04.
        Host.Frame();
        Vector3 libre = j.velocity - v;
        v = j.velocity;
        bouton(true);
        Host.Frame();
        bouton(false);
        return Vector3.Dot(j.velocity - v - libre, -f.transform.up);
    }

    [Fact]
    public void L_horloge_s_arrete_en_pause_et_finit_sur_result()
    {
        Fixeplayer f = Entrer();
        // While paused, 3 s leave the clock text unchanged. Unpaused, 1.1 s is enough to change
        // it.
        option.pause = true;
        string t = Jeu.Lire("temps");
        Jeu.Secondes(3);
        Assert.Equal(t, Jeu.Lire("temps"));
        option.pause = false;
        Jeu.Secondes(1.1f);
        Assert.NotEqual(t, Jeu.Lire("temps"));
        // Within 90 the clock must finish and show "result". goaction turns off, the score panel's
        // animator gets finish, and a frame later both swing buttons are hidden.
        Assert.True(Jeu.Attendre(() => timerfixe.finish, 90));
        Assert.Equal("result", Jeu.Lire("temps"));
        Assert.False(timerfixe.goaction);
        Assert.True(GameObject.Find("Panelscore").GetComponent<Animator>().GetBool("finish"));
        Jeu.Images(1);
        Assert.False(f.bar.activeSelf || f.bav.activeSelf);
    }

    [Fact]
    public void Un_record_hors_connexion_demande_la_connexion()
    {
        Fixeplayer f = Entrer();
        // Signed out and with no reported scores, a landing's 60 still becomes the saved best. The
        // game must then sign in and report that 60.
        Client().signedIn = false;
        Client().scores.Clear();
        f.lacher();
        Jeu.Attendre(() => jamberecep.recep, 1);
        Jeu.Images(1);
        Assert.Equal(60, PlayerPrefs.GetInt("best_score_bar"));
        Assert.True(Client().signedIn);
        Assert.Equal(60, Client().scores["LEADERBOARD_BAR_ID"]);
    }

    // A key pressed for one frame of the scripts.
    static void Frappe(KeyCode c)
    {
        // The key is set before Host.Frame and cleared after it, so exactly one frame of scripts
        // sees it held.
        Input.SetKey(c, true);
        Host.Frame();
        Input.SetKey(c, false);
    }
}
