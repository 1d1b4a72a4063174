// Scene "trampo": the bed, the clock, the scores, and the gymnast that spawn drops from 10 m over the
// bed, coming down (dessend) and facing sideways; the host plays the bed, which sends it back up.
using UnityEngine;
using UnityEngine.UI;

public static class Trampo
{
    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", typeof(ragdoltrampo), g =>
        {
            trampo t = g.AddComponent<trampo>();
            t.situation = trampo.trajet.dessend;
            t.perso = g.GetComponent<AudioSource>();
            t.fall = Jeu.Sons("aie", 3, 1); t.chahut = Jeu.Sons("public", 13, 1.5f); t.matos = Jeu.Sons("tapis", 10);
            t.rebondi = new AudioClip("rebond", 0.3f);
        });
    }

    // What both trampoline scenes hold: the hall, the camera's marker (fantome), the bed ("floor") and
    // the ground around it ("sol"), and the gymnast.
    public static void Plateau(GameObject[] gymnastes)
    {
        Jeu.Salle();
        Jeu.Objet("fantome");
        GameObject spawn = Jeu.Objet("spawn");
        spawn.transform.position = new Vector3(0, 10, -39);
        spawn.transform.rotation = Quaternion.Euler(0, 90, 0);
        Jeu.Script<spawn>(spawn, s => s.mob = gymnastes);
        Lit(Jeu.Objet("lit", null, "floor"), Jeu.Objet("dehors", null, "sol"));
    }

    // The engine's part. The bed lies at height 0 around (0, 0, -39), 2 m along x and 1 m across z each
    // way; a body coming down to it touches the bed, or the ground ("sol") outside. The bed sends back
    // up a body that lands with its capsule on, its feet stopping its spin; the ground holds it. The
    // ragdoll's joints hold each bone where it sits on the body.
    static void Lit(GameObject lit, GameObject dehors)
    {
        GameObject g = GameObject.FindWithTag("gym");
        foreach (Transform os in g.transform)
        {
            Rigidbody r = os.GetComponent<Rigidbody>();
            Vector3 place = os.localPosition;
            if (r) Jeu.moteur.Add(() => { r.velocity = Vector3.zero; os.localPosition = place; });
        }
        Jeu.moteur.Add(() =>
        {
            Rigidbody rb = g.GetComponent<Rigidbody>();
            Vector3 p = g.transform.position, v = rb.velocity;
            if (p.y > 0 || v.y >= 0) return;
            bool dessus = Mathf.Abs(p.x) <= 2 && Mathf.Abs(p.z + 39) <= 1;
            g.transform.position = new Vector3(p.x, 0, p.z);
            Host.Contact(g, dessus ? lit : dehors);
            bool rebond = dessus && g.GetComponent<CapsuleCollider>().enabled;
            rb.velocity = new Vector3(v.x, rebond ? -v.y : 0, v.z);
            if (rebond) rb.angularVelocity = Vector3.zero;
        });
    }

    public static void Construire()
    {
        Plateau(new[] { Personnage(), Personnage() });
        Text temps = Jeu.Texte("temps"), compte = Jeu.Texte("compte");
        Jeu.Script<timertrampo>(Jeu.Objet("horloge"), t => { t.remainTime = temps; t.compteText = compte; });
        foreach (string n in new[] { "Bonus", "bestpoint", "scorer", "faultnote", "notediff", "exigence" }) Jeu.Texte(n);
        Jeu.Script<notetrampoline>(Jeu.Objet("calculnote"));
        Jeu.Script<scoremanagertramp>(Jeu.Objet("juges"));
        Jeu.hud = Afficher;
    }

    public static string Phase(GameObject g)
    {
        trampo t = g.GetComponent<trampo>();
        return t ? t.situation.ToString() : g.GetComponent<tutotramp>().situation.ToString();
    }

    // The gymnast's phase and height, and the tuck and twist buttons when they show.
    public static string Corps()
    {
        GameObject g = GameObject.FindWithTag("gym");
        return Phase(g) + " at " + g.transform.position.y.ToString("f1") + " m" + (GameObject.Find("grouper") ? " [tuck] [twist]" : "");
    }

    public static void Afficher()
    {
        string temps = Jeu.Lire("temps");
        Text bonus = GameObject.Find("Bonus").GetComponent<Text>();
        Jeu.sortie.WriteLine((temps == "" ? Jeu.Lire("compte") : temps) + " | " + Corps() + " | difficulty " + Jeu.Lire("notediff")
            + ", execution " + Jeu.Lire("faultnote") + " = " + Jeu.Lire("scorer") + (bonus.enabled ? " " + bonus.text : "") + " | " + Jeu.Lire("bestpoint"));
    }

    // After the countdown: a charged straight bounce, a tucked salto, a salto with twists, then
    // straight bounces until the clock ends.
    public static void Jouer()
    {
        Jeu.Attendre(() => timertrampo.goaction, 5);
        Rebond(0, 0, false);
        Rebond(100, 1.2f, false);
        Rebond(-100, 0, true);
        Jeu.Attendre(() => !timertrampo.goaction, 95);
        Jeu.Images(2);
        Afficher();
        experience e = GameObject.Find("stat").GetComponent<experience>();
        Jeu.sortie.WriteLine("best " + PlayerPrefs.GetInt("best_score_tramp") + ", leaderboard " + leadboardtrampo.GetPosition(0) + ", exp " + e.exp + ", medals " + e.med);
    }

    // One bounce: the touch held coming down charges it; rising, a swipe (dx) starts a salto; in the
    // air, the tuck held for the given seconds (300°/s: 1.2 s is a turn), or the twist held until it
    // comes down.
    public static void Rebond(float dx, float groupe, bool vrille)
    {
        GameObject g = GameObject.FindWithTag("gym");
        Jeu.Attendre(() => Phase(g) == "dessend", 5);
        Jeu.Toucher();
        Jeu.Attendre(() => Phase(g) == "remonte", 5);
        if (dx != 0) { Jeu.Glisser(dx, 0); Jeu.Images(1); }
        Jeu.Lacher();
        Jeu.Attendre(() => Phase(g) == "air", 3);
        g.SendMessage("vri", vrille);
        if (groupe > 0) { g.SendMessage("grou", true); Jeu.Secondes(groupe); g.SendMessage("grou", false); }
        Jeu.Attendre(() => Phase(g) == "dessend", 5);
    }
}
