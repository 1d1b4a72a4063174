// Scene "saut", the vault: the run-up, the springboard, the table and the landing mat along z; the
// gymnast is the character that spawn instantiates.
using UnityEngine;

public static class Saut
{
    // Where things stand along z: the board from the "Tremplin" box, the table (its top at haut), the mat.
    public const float planche = 30, finPlanche = 35, table = 36.5f, finTable = 38, haut = 1, finTapis = 50;

    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", typeof(ragdolsaut), g =>
        {
            saut s = g.AddComponent<saut>();
            s.perso = g.GetComponent<AudioSource>();
            s.fall = Jeu.Sons("aie", 3, 1); s.chahut = Jeu.Sons("public", 13, 1.5f); s.matos = Jeu.Sons("tapis", 10);
        });
    }

    public static void Construire()
    {
        Jeu.Salle();
        // saut sets "finish" on the panel's own Animator (the shared one is on its child).
        GameObject.Find("Panelscore").AddComponent<Animator>();
        Jeu.Bouton("course");
        foreach (string n in new[] { "bestpoint", "receptionnote", "scorer", "faultnote", "notediff", "exigence" }) Jeu.Texte(n);
        Jeu.Script<Note>(Jeu.Objet("calculnote"));
        Jeu.Script<scoremanager>(Jeu.Objet("juges"));
        GameObject appel = Jeu.Objet("appel", null, "Tremplin");
        appel.transform.position = new Vector3(0, 0.25f, planche);
        appel.AddComponent<BoxCollider>().size = new Vector3(2, 1, 0.5f);
        GameObject tremp = Jeu.Objet("tremplin", null, "tremplin");
        tremp.AddComponent<tremplin>();
        GameObject tab = Jeu.Objet("table", null, "Table");
        tab.AddComponent<table>();
        GameObject tapis = Jeu.Objet("tapis", null, "Tapis");
        GameObject sol = Jeu.Objet("sol", null, "sol");
        Jeu.Script<spawn>(Jeu.Objet("spawn"), s => s.mob = new[] { Personnage(), Personnage() });
        Moteur(tremp, tab, tapis, sol);
        Jeu.hud = Afficher;
    }

    // The engine's part: the runway holds the body up; past the run the body touches what it reaches
    // (the board, the table's box, the mat or the ground), and leaves it when it is out again.
    static void Moteur(GameObject tremp, GameObject tab, GameObject tapis, GameObject sol)
    {
        GameObject touche = null;
        Jeu.moteur.Add(() =>
        {
            GameObject g = GameObject.FindWithTag("gym");
            if (!g) return;
            saut s = g.GetComponent<saut>();
            Rigidbody rb = g.GetComponent<Rigidbody>();
            Vector3 p = g.transform.position;
            if (s.Action == saut.action.course)
            {
                if (p.y < 0) { g.transform.position = new Vector3(p.x, 0, p.z); rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z); }
                return;
            }
            if (s.Action == saut.action.reception || s.Action == saut.action.chute) return;
            GameObject sous = p.y <= 0 ? (p.z >= planche && p.z < finPlanche ? tremp : p.z >= finTable && p.z < finTapis ? tapis : sol)
                : p.y <= haut && p.z >= table && p.z < finTable ? tab : null;
            if (sous == touche) return;
            if (touche) Host.Separate(g, touche);
            touche = sous;
            if (sous) Host.Contact(g, sous);
        });
    }

    public static void Afficher()
    {
        saut s = GameObject.FindWithTag("gym").GetComponent<saut>();
        Jeu.sortie.WriteLine(s.Action + ", speed " + (int)s.speed + " | difficulty " + Jeu.Lire("notediff") + ", execution " + Jeu.Lire("faultnote")
            + ", landing " + Jeu.Lire("receptionnote") + " = " + Jeu.Lire("scorer") + " | " + Jeu.Lire("bestpoint"));
    }

    // A handspring: run to speed 600, tuck (a touch on the left) through a quarter turn in the first flight,
    // push on the table, then tuck with the button until the body's spin is enough to land upright.
    public static void Jouer()
    {
        Jeu.Images(2);
        GameObject g = GameObject.FindWithTag("gym");
        saut s = g.GetComponent<saut>();
        Rigidbody rb = g.GetComponent<Rigidbody>();
        while (s.speed < 600) { s.cour(); Jeu.Images(3); }
        Jeu.Attendre(() => s.Action == saut.action.premier, 3);
        float tourne = 0;
        Vector3 avant = g.transform.up;
        System.Func<float> compte = () => { tourne += Vector3.Angle(avant, g.transform.up); avant = g.transform.up; return tourne; };
        Input.SetTouches(new Touch { position = new Vector2(200, 960), phase = TouchPhase.Stationary });
        Jeu.Attendre(() => compte() >= 90, 3);
        Jeu.Lacher();
        Jeu.Attendre(() => { compte(); return s.Action != saut.action.premier; }, 3);
        s.grou(true);
        Jeu.Attendre(() =>
        {
            float y = g.transform.position.y, vy = rb.velocity.y, t = (vy + Mathf.Sqrt(vy * vy + 19.62f * Mathf.Max(y, 0))) / 9.81f;
            return compte() + rb.angularVelocity.magnitude * Mathf.Rad2Deg * t >= 360 || s.Action != saut.action.second;
        }, 3);
        s.grou(false);
        Jeu.Attendre(() => saut.fini, 5);
        Afficher();
        Jeu.sortie.WriteLine("best " + PlayerPrefs.GetInt("best_score") + ", leaderboard " + leadbord.GetPosition(0) + ", falls " + PlayerPrefs.GetInt("chute"));
    }
}
