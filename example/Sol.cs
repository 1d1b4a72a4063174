// Scene "sol", the floor challenge: the mat, the clock, the judges' scores and the requirement of
// the chosen challenge; the gymnast is the character that spawn instantiates.
using System;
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

    // What the floor scenes share: the mat, the ground around it and the respawn spot.
    public static void Plateau(string respawn)
    {
        Jeu.Salle();
        GameObject tapis = Jeu.Objet("tapis", null, "floor");
        GameObject dehors = Jeu.Objet("dehors", null, "sol");
        Jeu.Objet(respawn).transform.position = new Vector3(0, 0, -5);
        Jeu.Appui(tapis, dehors, 12);
    }

    // The clock and the judges' scores; scoremanagerfloor and timer read calculnote's Notefloor.
    public static Notefloor Juges()
    {
        Text temps = Jeu.Texte("temps"), compte = Jeu.Texte("compte");
        Jeu.Script<timer>(Jeu.Objet("horloge"), t => { t.remainTime = temps; t.compteText = compte; });
        foreach (string n in new[] { "bestpoint", "scorer", "faultnote", "notediff", "exigence", "originalite" }) Jeu.Texte(n);
        Notefloor note = Jeu.Script<Notefloor>(Jeu.Objet("calculnote"));
        Jeu.Script<scoremanagerfloor>(Jeu.Objet("juges"));
        return note;
    }

    // The spot where spawn instantiates the chosen character (PlayerPrefs "mob").
    public static void Depart(GameObject perso)
    {
        GameObject spawn = Jeu.Objet("spawn");
        spawn.transform.position = new Vector3(0, 0, -5);
        Jeu.Script<spawn>(spawn, s => s.mob = new[] { perso, perso });
    }

    public static void Construire()
    {
        Plateau("spawner");
        GameObject note = Juges().gameObject;
        Jeu.Texte("exi");
        Jeu.Texte("Bonus");
        Jeu.Script<exigence>(note);
        Jeu.Script<notediff>(note);
        Depart(Personnage());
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

    // A front salto: the run lasts course seconds, a swipe up, the take-off, the tuck held for one turn.
    public static void Salto(float course)
    {
        Elan(course, 0, 100);
        Envol("impultiona", 0, 360);
    }

    // A twisting double front salto: the twist held 1 s, then the tuck until the body has turned twice.
    public static void Vrille(float course)
    {
        Elan(course, 0, 100);
        Envol("impultiona", 1, 720);
    }

    // A round-off back flip: a swipe left, then the clip's events Flip (the half turn) and impultionflip.
    public static void Rondade(float course)
    {
        Elan(course, -100, 0);
        GameObject.FindWithTag("gym").SendMessage("Flip");
        Jeu.Images(3);
        Envol("impultionflip", 0, 360);
    }

    // The run, held course seconds (on a phone a touch is also mouse button 0), and the swipe that
    // chooses the move.
    public static void Elan(float course, float dx, float dy)
    {
        Input.SetMouseButton(0, true);
        Jeu.Toucher();
        Jeu.Secondes(course);
        Jeu.Glisser(dx, dy);
        Jeu.Images(1);
        Jeu.Toucher();
        Jeu.Images(5);
        Jeu.Lacher();
        Input.SetMouseButton(0, false);
    }

    // The take-off event, the twist held vrille seconds, then the tuck until the body has turned by
    // tours degrees in all, and the landing. The buttons call grou and vri on the gymnast's script.
    public static void Envol(string evenement, float vrille, float tours)
    {
        GameObject g = GameObject.FindWithTag("gym");
        g.SendMessage(evenement);
        Jeu.Attendre(() => g.transform.position.y > 0.05f, 1);
        float tourne = 0;
        Vector3 avant = g.transform.up;
        Func<bool> pose = () => g.transform.position.y <= 0.05f;
        Func<bool> tour = () => { tourne += Vector3.Angle(avant, g.transform.up); avant = g.transform.up; return tourne >= tours || pose(); };
        g.SendMessage("vri", true);
        for (float t = 0; t < vrille && !pose(); t += Host.step) { Jeu.Images(1); tour(); }
        g.SendMessage("vri", false);
        g.SendMessage("grou", true);
        Jeu.Attendre(tour, 3);
        g.SendMessage("grou", false);
        Jeu.Attendre(pose, 3);
    }

    // Runs off the mat onto the ground, then waits for the gymnast to be put back.
    public static void Sortir()
    {
        GameObject g = GameObject.FindWithTag("gym");
        Input.SetMouseButton(0, true);
        Jeu.Toucher();
        Jeu.Attendre(() => g.transform.position.z > 12, 10);
        Jeu.Lacher();
        Input.SetMouseButton(0, false);
        Jeu.Secondes(3.5f);
    }
}
