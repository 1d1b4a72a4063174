// Scene "UI", the menu: the player's progress (kept across scenes) and the buttons that choose and
// load a scene.
using UnityEngine;
using UnityEngine.UI;

public static class Menu
{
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
        Services.Menu();
        Decor.Menu();
    }

    // The pause and the sounds in a play scene.
    public static void Salle() { }

    public static void Afficher()
    {
        Jeu.Images(1);
        experience e = GameObject.Find("stat").GetComponent<experience>();
        Jeu.sortie.WriteLine("menu: level " + Jeu.Lire("level") + " (next " + Jeu.Lire("nextlevel") + "), exp " + e.exp + " / " + e.expup + ", medals " + e.med);
        Jeu.sortie.WriteLine("challenge " + PlayerPrefs.GetInt("Defi") + "; best floor " + PlayerPrefs.GetInt("best_score_floor") + ", vault " + PlayerPrefs.GetInt("best_score")
            + ", trampoline " + PlayerPrefs.GetInt("best_score_tramp") + ", bar " + PlayerPrefs.GetInt("best_score_bar"));
        Jeu.sortie.WriteLine("scenes: sol, competition, tutosol, saut, trampo, tutotramp, barre");
    }
}
