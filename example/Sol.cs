// Scene "sol", the floor challenge: the mat, the clock, the judges' scores and the requirement of
// the chosen challenge; the gymnast is the character that spawn instantiates.
using UnityEngine;
using UnityEngine.UI;

public static class Sol
{
    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", typeof(ragdolfloor), g =>
        {
            sol s = g.AddComponent<sol>();
            s.perso = g.GetComponent<AudioSource>();
            s.fall = Jeu.Sons("aie", 3, 1); s.chahut = Jeu.Sons("public", 13, 1.5f); s.matos = Jeu.Sons("tapis", 10);
        });
    }

    // What the floor scenes share: the mat, the ground around it, the respawn spot, the clock and the scores.
    public static void Plateau(string respawn)
    {
        Jeu.Salle();
        GameObject tapis = Jeu.Objet("tapis", null, "floor");
        GameObject dehors = Jeu.Objet("dehors", null, "sol");
        Jeu.Objet(respawn).transform.position = new Vector3(0, 0, -5);
        Jeu.Appui(tapis, dehors, 12);
        Jeu.Texte("Bonus");
        foreach (string n in new[] { "bestpoint", "scorer", "faultnote", "notediff", "exigence", "originalite" }) Jeu.Texte(n);
    }

    public static void Construire()
    {
        Plateau("spawner");
        Text temps = Jeu.Texte("temps"), compte = Jeu.Texte("compte");
        Jeu.Script<timer>(Jeu.Objet("horloge"), t => { t.remainTime = temps; t.compteText = compte; });
        Jeu.Texte("exi");
        GameObject note = Jeu.Objet("calculnote");
        Jeu.Script<exigence>(note);
        Jeu.Script<Notefloor>(note);
        Jeu.Script<notediff>(note);
        Jeu.Script<scoremanagerfloor>(Jeu.Objet("juges"));
        GameObject spawn = Jeu.Objet("spawn");
        spawn.transform.position = new Vector3(0, 0, -5);
        Jeu.Script<spawn>(spawn, s => s.mob = new[] { Personnage(), Personnage() });
        Jeu.hud = Afficher;
    }

    public static void Afficher()
    {
        string temps = Jeu.Lire("temps");
        Jeu.sortie.WriteLine((temps == "" ? Jeu.Lire("compte") : temps) + " | difficulty " + scoremanagerfloor.diff + ", execution " + scoremanagerfloor.exe
            + ", originality " + Jeu.Lire("originalite") + " = " + Jeu.Lire("scorer") + " | " + Jeu.Lire("exi") + ": " + Jeu.Lire("exigence"));
    }

    // After the countdown, a front salto: run, swipe up, take off, tuck for one turn, land.
    public static void Jouer()
    {
        Jeu.Attendre(() => timer.goaction, 5);
        Salto(1.78f);
        Jeu.Secondes(1);
        Afficher();
        experience e = GameObject.Find("stat").GetComponent<experience>();
        Jeu.sortie.WriteLine("challenge now " + PlayerPrefs.GetInt("Defi") + ", best " + PlayerPrefs.GetInt("best_score_floor") + ", exp " + e.exp + ", medals " + e.med);
    }

    // The run lasts course seconds; the tuck is held until the body has turned once.
    public static void Salto(float course)
    {
        GameObject g = GameObject.FindWithTag("gym");
        sol s = g.GetComponent<sol>();
        Jeu.Toucher();
        Jeu.Secondes(course);
        Jeu.Glisser(0, 100);
        Jeu.Images(1);
        Jeu.Toucher();
        Jeu.Images(5);
        Jeu.Lacher();
        g.SendMessage("impultiona");
        Jeu.Attendre(() => s.Posture == sol.posture.OnAir, 1);
        float tourne = 0;
        Vector3 avant = g.transform.up;
        s.grou(true);
        Jeu.Attendre(() => { tourne += Vector3.Angle(avant, g.transform.up); avant = g.transform.up; return tourne >= 360; }, 3);
        s.grou(false);
        Jeu.Attendre(() => s.Posture != sol.posture.OnAir, 3);
    }
}
