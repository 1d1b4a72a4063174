// Scene "UI", the menu: the player's progress (kept across scenes), the buttons that choose and
// load a scene, the displays, the shop, the chosen character's preview, the panels and the sound
// options; and in every play scene, the pause and the music.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Menu
{
    // Where spawnmenu puts the preview.
    public static readonly Vector3 apercu = new Vector3(-8.85f, 18.6f, -43.4f);

    public static void Construire()
    {
        if (!GameObject.Find("stat"))
        {
            GameObject stat = Jeu.Objet("stat");
            Jeu.Texte("level", stat.transform);
            Jeu.Texte("nextlevel", stat.transform);
            Jeu.Jauge("exp", stat.transform);
            Image fond = Jeu.Jauge("fond", stat.transform);
            Jeu.Script<ongarde>(stat);
            Jeu.Script<experience>(stat, e => e.fond = fond);
        }
        Jeu.Script<changescene>(Jeu.Objet("menu"));
        Jeu.Script<hack>(Jeu.Objet("hack"));

        // Displays: medals, challenge number, the four bests.
        Jeu.Script<medaille>(Jeu.Texte("medailles").gameObject);
        Text defi = Jeu.Texte("numero");
        Jeu.Script<numerodefi>(defi.gameObject, n => n.defi = defi);
        foreach (string n in new[] { "bestsol", "bestsaut", "besttramp", "bestfix" }) Jeu.Texte(n);
        Jeu.Script<bestscore>(Jeu.Objet("meilleurs"));

        // The chosen character at the preview spot (the "gym" whose voice the sound toggle switches).
        GameObject[] persos = { Perso("fille"), Perso("garcon") };
        GameObject spawn = Jeu.Objet("spawnmenu");
        spawn.transform.position = apercu;
        Jeu.Script<spawnmenu>(spawn, s => s.mob = persos);
        Object.Instantiate(persos[PlayerPrefs.GetInt("mob")], apercu, Quaternion.identity);

        Boutique();
        Panneaux();
        Services.Menu();
        Decor.Menu();
    }

    // A character for the preview: its voice and three haircuts, the saved one shown by coupe.
    static GameObject Perso(string nom)
    {
        return Host.Prefab(() =>
        {
            GameObject g = Jeu.Objet(nom, null, "gym");
            g.AddComponent<AudioSource>();
            GameObject[] cheveux = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                cheveux[i] = Jeu.Objet("cheveux" + i, g.transform);
                cheveux[i].AddComponent<SkinnedMeshRenderer>().enabled = false;
            }
            g.AddComponent<coupe>().quelcoupe = cheveux;
            return g;
        });
    }

    // The shop: two pages, an item (its button, hidden once bought, and its purchase menu with the
    // price), the not-enough image, the haircut button and the remove-ads button.
    static void Boutique()
    {
        GameObject boutique = Jeu.Objet("boutique");
        GameObject persos = Jeu.Objet("persos", boutique.transform), coiffures = Jeu.Objet("coiffures", boutique.transform);
        coiffures.SetActive(false);
        Jeu.Script<vendu>(Jeu.Bouton("perso1", persos.transform));
        GameObject achat = Jeu.Objet("achatperso1", persos.transform);
        achat.AddComponent<prix>().pri = 500;
        achat.SetActive(false);
        Image pasassez = Jeu.Jauge("pasassez", boutique.transform);
        pasassez.gameObject.SetActive(false);
        Jeu.Script<Custo>(boutique, c => { c.CurrentMenu = persos; c.ima = pasassez; });
        Jeu.Bouton("coupe");
        Jeu.Script<achete>(Jeu.Bouton("noads"));
    }

    // The panels the canvas opens one at a time, the tutorial pages and the first-time tutorial,
    // and the sound options (music and sound toggles) in the settings panel.
    static void Panneaux()
    {
        GameObject canvas = Jeu.Objet("canvas");
        List<Ui_Menu> panneaux = new List<Ui_Menu>();
        foreach (string n in new[] { "principal", "epreuves", "reglages" })
        {
            GameObject p = new GameObject(n, typeof(RectTransform), typeof(Animator), typeof(CanvasGroup));
            p.transform.SetParent(canvas.transform, false);
            panneaux.Add(Jeu.Script<Ui_Menu>(p));
        }
        Jeu.Script<Menu_Manger>(canvas, m => m.CurrentMenu = panneaux[0]);
        // The engine's part: each panel's animator goes to the state its IsOpen asks for.
        Jeu.moteur.Add(() => { foreach (Ui_Menu p in panneaux) if (p) p.GetComponent<Animator>().Play(p.IsOpen ? "open" : "closed"); });

        Transform reglages = panneaux[2].transform;
        Objet<Toggle>("musiques", reglages).isOn = true;
        Objet<Toggle>("sonpas", reglages).isOn = true;
        Jeu.Script<dontdestroy>(reglages.gameObject);
        GameObject musique = Jeu.Objet("lamusique");
        musique.AddComponent<AudioSource>();
        Jeu.Script<musique>(musique, m => m.music = Jeu.Sons("morceau", 3, 90));

        GameObject pages = Jeu.Objet("tuto", canvas.transform);
        GameObject[] tuto = new GameObject[3];
        for (int i = 0; i < 3; i++) { tuto[i] = Jeu.Objet("tuto" + i, pages.transform); tuto[i].SetActive(i == 0); }
        Jeu.Script<commande>(pages, c => c.tuto = tuto);
        GameObject didacticiel = Jeu.Objet("didacticiel", canvas.transform);
        Toggle affiche = Objet<Toggle>("nepasmontrer", didacticiel.transform);
        Jeu.Script<tutoriel>(didacticiel, t => t.affiche = affiche);
    }

    static T Objet<T>(string nom, Transform parent) where T : Component
    {
        return Jeu.Objet(nom, parent).AddComponent<T>();
    }

    // The pause and the sounds in a play scene: the pause button and the options panel it shows,
    // with the music button's icon; the scene's music, which allumerleson switches.
    public static void Salle()
    {
        GameObject panneau = Jeu.Objet("paneloption");
        Image icone = Jeu.Jauge("iconemusique", panneau.transform);
        panneau.SetActive(false);
        Jeu.Script<option>(Jeu.Bouton("option"), o => o.paneloption = panneau);
        GameObject musique = Jeu.Objet("lamusique");
        AudioSource sono = musique.AddComponent<AudioSource>();
        Jeu.Script<musique>(musique, m => m.music = Jeu.Sons("morceau", 3, 90));
        Jeu.Script<allumerleson>(musique, a => { a.sono = sono; a.imge = new[] { new Sprite("muet"), new Sprite("musique") }; a.ima = icone.gameObject; });
    }

    public static void Afficher()
    {
        Jeu.Images(1);
        experience e = GameObject.Find("stat").GetComponent<experience>();
        GameObject perso = GameObject.FindWithTag("gym");
        Jeu.sortie.WriteLine("menu: level " + Jeu.Lire("level") + " (next " + Jeu.Lire("nextlevel") + "), exp " + e.exp + " / " + e.expup + ", medals " + Jeu.Lire("medailles"));
        Jeu.sortie.WriteLine("challenge " + Jeu.Lire("numero") + "; best floor " + Jeu.Lire("bestsol") + ", vault " + Jeu.Lire("bestsaut")
            + ", trampoline " + Jeu.Lire("besttramp") + ", bar " + Jeu.Lire("bestfix"));
        Jeu.sortie.WriteLine("character " + (perso ? perso.name : "none") + ", haircut " + PlayerPrefs.GetInt("coupe")
            + "; music " + (PlayerPrefs.GetInt("musique") == 1 ? "on" : "off") + ", sound " + (PlayerPrefs.GetInt("son") == 1 ? "on" : "off"));
        Jeu.sortie.WriteLine("scenes: sol, competition, tutosol, saut, trampo, tutotramp, barre");
    }
}
