// The host: builds each scene's objects when the engine loads it, drives the frames, and does the
// engine's part (contacts, animation events, the floor under the gymnast) that Unity would do.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Jeu
{
    public static TextWriter sortie = TextWriter.Null;
    // The engine's part for the scene in play, run after each frame.
    public static List<Action> moteur = new List<Action>();
    // Prints what the HUD shows; called each second and at the end of a routine.
    public static Action hud;

    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "titre", Titre }, { "UI", Menu.Construire }, { "sol", Sol.Construire }, { "competition", Competition.Construire },
        { "tutosol", Tutosol.Construire }, { "saut", Saut.Construire }, { "trampo", Trampo.Construire },
        { "tutotramp", Tutotramp.Construire }, { "barre", Barre.Construire }, { "fixe", Barre.Fixe },
    };
    static readonly Dictionary<string, Action> routines = new Dictionary<string, Action>
    {
        { "UI", Menu.Afficher }, { "sol", Sol.Jouer }, { "competition", Competition.Jouer }, { "tutosol", Tutosol.Jouer },
        { "saut", Saut.Jouer }, { "trampo", Trampo.Jouer }, { "tutotramp", Tutotramp.Jouer }, { "barre", Barre.Jouer },
    };

    // Title, a click on start (loads "UI"), then the menu buttons that choose and load the scene, and its routine.
    public static void Lancer(string scene, TextWriter o)
    {
        Demarrer(o);
        if (scene == null) { Menu.Afficher(); return; }
        if (!routines.ContainsKey(scene)) { o.WriteLine("scenes: " + string.Join(", ", routines.Keys)); return; }
        Choisir(scene);
        routines[scene]();
    }

    // A fresh run up to the menu.
    public static void Demarrer(TextWriter o = null)
    {
        sortie = o ?? TextWriter.Null;
        Host.Reset();
        moteur.Clear(); hud = null;
        SceneManager.sceneLoaded -= Charger;
        SceneManager.sceneLoaded += Charger;
        SceneManager.LoadScene("titre");
        Images(2);
        Host.Click(GameObject.Find("start"));
        Images(2);
    }

    // The menu's buttons: the challenge, then the scene.
    public static void Choisir(string scene, int defi = 0)
    {
        changescene boutons = GameObject.Find("menu").GetComponent<changescene>();
        boutons.choidefi(defi);
        boutons.adeline(scene);
        Images(1);
    }

    static void Charger(Scene s, LoadSceneMode mode)
    {
        if (mode == LoadSceneMode.Single) { moteur.Clear(); hud = null; }
        if (scenes.TryGetValue(s.name, out Action construire)) construire();
    }

    static void Titre()
    {
        Script<start>(Objet("start")).gameObject.AddComponent<BoxCollider>();
        Script<initialisationgoogle>(Objet("google"));
    }

    // Runs frames, with the engine's part after each, printing the HUD each second.
    public static void Images(int n)
    {
        for (int i = 0; i < n && !Application.quit; i++)
        {
            Host.Frame();
            foreach (Action a in moteur.ToArray()) a();
            if (hud != null && Time.frameCount % 50 == 0) hud();
        }
    }
    public static void Secondes(float s) { Images((int)Math.Round(s / Host.step)); }
    // Frames until the condition holds, at most max seconds; true if it held.
    public static bool Attendre(Func<bool> condition, float max)
    {
        for (int i = 0; i < max / Host.step && !condition(); i++) Images(1);
        return condition();
    }

    // --- Building scenes ---
    public static GameObject Objet(string nom, Transform parent = null, string tag = null)
    {
        GameObject g = new GameObject(nom);
        if (parent != null) g.transform.SetParent(parent, false);
        if (tag != null) g.tag = tag;
        return g;
    }
    // Adds a script with its fields set before Awake, as a scene file would.
    public static T Script<T>(GameObject g, Action<T> champs = null) where T : Component
    {
        bool actif = g.activeSelf;
        g.SetActive(false);
        T c = g.AddComponent<T>();
        if (champs != null) champs(c);
        g.SetActive(actif);
        return c;
    }
    public static Text Texte(string nom, Transform parent = null)
    {
        return Objet(nom, parent).AddComponent<Text>();
    }
    public static Image Jauge(string nom, Transform parent = null)
    {
        return Objet(nom, parent).AddComponent<Image>();
    }
    public static GameObject Bouton(string nom, Transform parent = null)
    {
        GameObject g = Objet(nom, parent);
        g.AddComponent<Button>();
        return g;
    }
    public static AudioClip[] Sons(string nom, int n, float duree = 0.5f)
    {
        AudioClip[] s = new AudioClip[n];
        for (int i = 0; i < n; i++) s[i] = new AudioClip(nom + i, duree);
        return s;
    }
    public static string Lire(string nom)
    {
        GameObject g = GameObject.Find(nom);
        Text t = g ? g.GetComponent<Text>() : null;
        return t ? t.text : "";
    }

    // What every play scene holds: the crowd, the hall, the upright marker, the score panel, the power
    // bar, the tuck and twist buttons and the swipe reader.
    public static void Salle()
    {
        Gymnase();
        Objet("debout");
        Objet("Animator", Objet("Panelscore").transform).AddComponent<Animator>();
        Jauge("puissancefond").gameObject.SetActive(true);
        Jauge("puissance");
        Bouton("vriller"); Bouton("grouper");
        Script<swipemobil>(Objet("swipe"));
        Menu.Salle();
        Decor.Salle();
    }

    // The crowd's sound ("salle") and the hall that spawnsal makes ("model").
    public static void Gymnase()
    {
        Objet("salle").AddComponent<AudioSource>();
        GameObject hall = Host.Prefab(() => { GameObject h = Objet("gymnase"); h.AddComponent<AudioSource>(); return h; });
        Script<spawnsal>(Objet("spawnsal"), s => { s.mob = new[] { hall }; s.taille = 2; });
    }

    // A gymnast prefab: tagged "gym", a body, a voice, an animator that gets the animation events
    // (impulsion, marche), ragdoll bones with the given script, and the discipline's own script.
    public static GameObject Gymnaste(string nom, Type os, Action<GameObject> joueur)
    {
        return Host.Prefab(() =>
        {
            GameObject g = Objet(nom, null, "gym");
            g.AddComponent<Rigidbody>();
            g.AddComponent<CapsuleCollider>();
            AudioSource voix = g.AddComponent<AudioSource>();
            g.AddComponent<Animator>();
            g.AddComponent<impulsion>();
            g.AddComponent<timeismoney>();
            marche m = g.AddComponent<marche>();
            m.perso = voix; m.pas = new AudioClip("pas", 0.2f); m.atteri = new AudioClip("atteri", 0.8f);
            m.tremp = new AudioClip("tremp", 0.5f); m.Table = new AudioClip("table", 0.5f);
            sonochute aie = g.AddComponent<sonochute>(); aie.tet = voix; aie.os = Sons("os", 2);
            Objet("corps", g.transform).AddComponent<SkinnedMeshRenderer>();
            foreach (string b in new[] { "Abdomen", "Bras", "Jambe" })
            {
                GameObject o = Objet(b, g.transform);
                o.transform.localPosition = new Vector3(0, b == "Jambe" ? 0.5f : b == "Bras" ? 1.5f : 1, 0);
                o.AddComponent<Rigidbody>();
                o.AddComponent<BoxCollider>();
                if (os != null) o.AddComponent(os);
            }
            joueur(g);
            return g;
        });
    }

    // The engine's part for a floor at height 0: holds the body up, and a body that comes down from
    // the air touches the mat ("floor") inside the edge, or the ground around it ("sol") outside.
    public static void Appui(GameObject tapis, GameObject dehors, float bord)
    {
        bool enLair = true, sorti = false;
        moteur.Add(() =>
        {
            GameObject g = GameObject.FindWithTag("gym");
            if (!g) return;
            Rigidbody rb = g.GetComponent<Rigidbody>();
            Vector3 p = g.transform.position;
            bool hors = Mathf.Abs(p.x) > bord || Mathf.Abs(p.z) > bord;
            if (p.y > 0.05f) { enLair = true; return; }
            if (p.y < 0) g.transform.position = new Vector3(p.x, 0, p.z);
            if (rb.velocity.y < 0) rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
            if (enLair) { rb.velocity = Vector3.zero; Host.Contact(g, hors ? dehors : tapis); }
            else if (hors && !sorti) Host.Contact(g, dehors);
            enLair = false; sorti = hors;
        });
    }

    // Touches as a player's finger: held still, swiped, or lifted.
    public static void Toucher() { Input.SetTouches(new Touch { position = new Vector2(540, 960), phase = TouchPhase.Stationary }); }
    public static void Glisser(float dx, float dy) { Input.SetTouches(new Touch { position = new Vector2(540, 960), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved }); }
    public static void Lacher() { Input.SetTouches(); }
}
