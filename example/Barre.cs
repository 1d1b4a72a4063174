// Scenes "barre" and "fixe", the high bar. "barre" holds the clock, the scores and fixemanager, which
// loads "fixe" additively: the hall, the mat, the two bars and spawnfixe, whose gymnast hangs from the
// high bar. The engine's part: the swing round the bar, the grip that gives way, the flight, the
// catch, the landing and the fall.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Barre
{
    // Along the body (its z, from the feet to the hands): the grip's anchor on the arm, and the hands
    // and the feet from the body's centre.
    const float bras = 3.06f, mains = 2, pieds = 1;
    static readonly Dictionary<string, Vector3> repos = new Dictionary<string, Vector3>();

    public static void Construire()
    {
        Menu.Salle();
        Jeu.Objet("Panelscore").AddComponent<Animator>();
        foreach (string n in new[] { "Bonus", "bestpoint", "scorer", "faultnote", "notediff" }) Jeu.Texte(n);
        Text temps = Jeu.Texte("temps");
        Jeu.Script<timerfixe>(Jeu.Objet("horloge"), t => t.remainTime = temps);
        Jeu.Script<scoremanagerfixe>(Jeu.Objet("juges"));
        Jeu.Script<notefix>(Jeu.Objet("calculnote"));
        Jeu.Script<fixemanager>(Jeu.Objet("fixemanager"));
        Jeu.hud = Afficher;
    }

    public static void Fixe()
    {
        Jeu.Gymnase();
        Jeu.Objet("tapis", null, "Tapis").AddComponent<BoxCollider>();
        GameObject haute = Agres("barre", new Vector3(0, 3.5f, 0)), basse = Agres("barreinf", new Vector3(0, 3.1f, -3.5f));
        GameObject spawn = Jeu.Objet("spawnfixe");
        spawn.transform.position = new Vector3(0, 1.5f, 0);
        spawn.transform.rotation = Quaternion.Euler(-90, 0, 0);   // the body's z runs from the feet to the hands
        Jeu.Script<spawnfixe>(spawn, s => s.mob = new[] { Personnage(haute, basse), Personnage(haute, basse) });
        if (!Jeu.moteur.Contains(Moteur)) Jeu.moteur.Add(Moteur);
        Decor.Salle();
    }

    static GameObject Agres(string nom, Vector3 ou)
    {
        GameObject b = Jeu.Objet(nom, null, nom);
        b.transform.position = ou;
        b.AddComponent<Rigidbody>().isKinematic = true;
        b.AddComponent<CapsuleCollider>();
        return b;
    }

    // The gymnast, hanging from the high bar: torso, arm (with its grip), two legs, the ragdoll bones,
    // the four button groups of the bar, its sounds, and the keyboard controller (bouge) that
    // drives the same body.
    static GameObject Personnage(GameObject haute, GameObject basse)
    {
        return Jeu.Gymnaste("gymnaste", typeof(ragdollfixe), g =>
        {
            g.GetComponent<Rigidbody>().isKinematic = true;
            Fixeplayer f = g.AddComponent<Fixeplayer>();
            f.torse = Partie("torse", g, 0.5f);
            f.bras = Partie("bras", g, mains - bras);
            f.jambe = Partie("jambe", g, -0.7f);
            bras b = f.bras.AddComponent<bras>();
            b.barre = haute; b.barreinf = basse;
            f.bras.GetComponent<BoxCollider>().isTrigger = true;
            ConfigurableJoint prise = f.bras.AddComponent<ConfigurableJoint>();
            prise.connectedBody = haute.GetComponent<Rigidbody>(); prise.breakForce = 1000; prise.anchor = new Vector3(0, 0, bras);
            f.jambe.AddComponent<jamberecep>();
            GameObject commandes = Jeu.Objet("commandes", g.transform);
            f.bar = Jeu.Bouton("arriere", commandes.transform); f.bav = Jeu.Bouton("avant", commandes.transform);
            f.la = Jeu.Bouton("lacher", commandes.transform); f.to = Jeu.Bouton("demitour", commandes.transform);
            f.perso = g.GetComponent<AudioSource>();
            f.fall = Jeu.Sons("aie", 3, 1); f.chahut = Jeu.Sons("public", 13, 1.5f); f.matos = Jeu.Sons("tapis", 10);
            f.foueter = new AudioClip("fouet", 0.3f); f.land = new AudioClip("reception", 0.8f);
            f.lachebar = new AudioClip("lache", 0.3f); f.atrapebar = new AudioClip("attrape", 0.3f);
            GameObject jambeb = Partie("jambeb", g, -0.7f);
            Jeu.Script<bouge>(g, k => { k.balaise = 10; k.bras = f.bras; k.torse = f.torse; k.jambe = f.jambe; k.jambeb = jambeb; });
        });
    }
    static GameObject Partie(string nom, GameObject g, float z)
    {
        GameObject p = Jeu.Objet(nom, g.transform);
        p.transform.localPosition = repos[nom] = new Vector3(0, 0, z);
        p.AddComponent<Rigidbody>();
        p.AddComponent<BoxCollider>();
        return p;
    }

    // The engine's part, after each frame. Gripped, the body turns round the bar, driven by what
    // gravity and the scripts add to the legs' velocity along the swing; once the grip's breakForce
    // is lowered the joint breaks and the body flies, spinning on. Its hands meeting a bar fire the
    // arm's trigger; at the mat its feet touch it (a landing), or its arm does (a fall).
    static GameObject corps;
    static float spin;
    static readonly HashSet<string> touche = new HashSet<string>();
    static void Moteur()
    {
        GameObject g = GameObject.FindWithTag("gym");
        Fixeplayer f = g ? g.GetComponent<Fixeplayer>() : null;
        if (!f) return;
        if (g != corps) { corps = g; spin = 0; touche.Clear(); }
        foreach (Transform t in g.transform)
            if (t.GetComponent<ragdollfixe>() && !t.GetComponent<Rigidbody>().isKinematic && t.position.y < 0)
            {
                t.position = new Vector3(t.position.x, 0, t.position.z);
                t.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        Rigidbody jambe = f.jambe.GetComponent<Rigidbody>();
        if (jambe.isKinematic) return;
        float dt = Time.deltaTime;
        Vector3 v = jambe.velocity;
        ConfigurableJoint prise = f.bras.GetComponent<ConfigurableJoint>();
        if (prise && prise.breakForce < 1000) { Object.Destroy(prise); prise = null; }
        foreach (Transform t in g.transform) if (repos.ContainsKey(t.name)) t.localPosition = repos[t.name];
        if (prise)
        {
            Vector3 barre = prise.connectedBody.transform.position;
            g.transform.position += barre - Mains(f);
            Vector3 r = g.transform.position - barre, tangente = new Vector3(0, r.z, -r.y).normalized;
            float vt = Vector3.Dot(v, tangente) * (1 - 0.05f * dt);
            spin = vt / r.magnitude;
            Quaternion q = Quaternion.AngleAxis(-spin * dt * Mathf.Rad2Deg, Vector3.right);
            g.transform.position = barre + q * r;
            g.transform.rotation = q * g.transform.rotation;
            v = q * tangente * vt;
        }
        else
        {
            g.transform.position += v * dt;
            g.transform.rotation = Quaternion.AngleAxis(-spin * dt * Mathf.Rad2Deg, Vector3.right) * g.transform.rotation;
            float bas = Mathf.Min(Mains(f).y, (g.transform.position - g.transform.forward * pieds).y);
            if (bas <= 0 && v.y < 0)
            {
                GameObject tapis = GameObject.FindWithTag("Tapis");
                g.transform.position -= new Vector3(0, bas, 0);
                if (Mains(f).y > 0) Host.Contact(f.jambe, tapis);
                if (!jamberecep.recep) Host.Trigger(f.bras, tapis);
                v = Vector3.zero;
            }
        }
        foreach (string n in new[] { "barre", "barreinf" })
        {
            GameObject b = GameObject.FindWithTag(n);
            bool pres = Vector3.Distance(Mains(f), b.transform.position) < 0.3f;
            if (pres && !touche.Contains(n) && !prise && !jamberecep.recep && !ragdollfixe.isdead) Host.Trigger(f.bras, b);
            if (pres) touche.Add(n); else touche.Remove(n);
        }
        foreach (Transform t in g.transform)
            if (repos.ContainsKey(t.name)) t.GetComponent<Rigidbody>().velocity = v;
    }
    static Vector3 Mains(Fixeplayer f) { return f.bras.transform.position + f.bras.transform.forward * bras; }

    public static void Afficher()
    {
        GameObject g = GameObject.FindWithTag("gym");
        string boutons = "";
        if (g) foreach (GameObject b in Boutons(g.GetComponent<Fixeplayer>())) if (b.activeSelf) boutons += " " + b.name;
        Text bonus = GameObject.Find("Bonus").GetComponent<Text>();
        Jeu.sortie.WriteLine(Jeu.Lire("temps") + " | " + Fixeplayer.Situation + ", buttons:" + boutons + " | " + (bonus.enabled ? bonus.text + " | " : "")
            + "difficulty " + Jeu.Lire("notediff") + ", execution " + Jeu.Lire("faultnote") + " = " + Jeu.Lire("scorer") + " | " + Jeu.Lire("bestpoint"));
    }

    public static GameObject[] Boutons(Fixeplayer f) { return new[] { f.bav, f.bar, f.la, f.to }; }

    // The angle of the body round the high bar, from hanging (0), forward positive, in degrees.
    public static float Angle(GameObject g)
    {
        Vector3 r = g.transform.position - GameObject.FindWithTag("barre").transform.position;
        return (float)System.Math.Atan2(r.z, -r.y) * Mathf.Rad2Deg;
    }

    // At each end of the swing, a tap on the button that pushes into the next one: forward behind
    // the bar, backward in front; until the body goes over the bar.
    public static void Elan(Fixeplayer f)
    {
        Rigidbody jambes = f.jambe.GetComponent<Rigidbody>();
        float monte = 0;
        f.courbettearriere();
        Jeu.Attendre(() =>
        {
            if (monte > 0 && jambes.velocity.y <= 0) { if (f.transform.position.z < 0) f.courbetteavant(); else f.courbettearriere(); }
            monte = jambes.velocity.y;
            return Mathf.Abs(Angle(f.gameObject)) > 150;
        }, 20);
    }

    // The gymnast that spawnfixe has made, once it has started.
    public static Fixeplayer Gymnaste()
    {
        Jeu.Attendre(() => GameObject.FindWithTag("gym"), 2);
        Jeu.Images(2);
        return GameObject.FindWithTag("gym").GetComponent<Fixeplayer>();
    }

    // The player's judgement: let go now, how long would the flight last, and how far from upright
    // (degrees) would the body be as it meets the mat?
    public static float Vol(Fixeplayer f, out float penche)
    {
        Vector3 p = f.transform.position, v = f.jambe.GetComponent<Rigidbody>().velocity, r = p - GameObject.FindWithTag("barre").transform.position;
        float spin = Vector3.Dot(v, new Vector3(0, r.z, -r.y).normalized) / r.magnitude, a = Angle(f.gameObject) * Mathf.Deg2Rad, t = 0;
        for (; t < 4; t += Host.step)
        {
            float y = p.y + v.y * t - 4.905f * t * t, cos = (float)System.Math.Cos(a + spin * t);
            if (y - cos * pieds <= 0 || y + cos * mains <= 0) break;
        }
        penche = Mathf.Abs(Mathf.Repeat((a + spin * t) * Mathf.Rad2Deg + 180, 360) - 180);
        return t;
    }

    // Swings up, holds the backward push through two giant circles, then lets go when the flight will
    // be long and end on the feet; then the fresh gymnast of the reload.
    public static void Jouer()
    {
        Fixeplayer f = Gymnaste();
        GameObject g = f.gameObject;
        Afficher();
        Elan(f);
        f.courbetar(true);
        Jeu.Secondes(2);
        f.courbetar(false);
        Afficher();
        float penche = 180;
        Jeu.Attendre(() => Vol(f, out penche) > 1 && penche < 5, 3);
        f.lacher();
        Jeu.Attendre(() => jamberecep.recep || ragdollfixe.isdead, 4);
        Jeu.Images(1);
        Afficher();
        Jeu.sortie.WriteLine(jamberecep.recep ? "landed" : "fell");
        Jeu.Attendre(() => GameObject.FindWithTag("gym") != g, 4);
        Jeu.Images(2);
        Afficher();
        experience e = GameObject.Find("stat").GetComponent<experience>();
        Jeu.sortie.WriteLine("best " + PlayerPrefs.GetInt("best_score_bar") + ", exp " + e.exp + ", medals " + e.med);
    }
}
