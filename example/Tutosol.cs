// Scene "tutosol", the floor tutorial: the mat and the "tuto" hints (an animator told "acompris" once
// the run-up is long enough and "ausol" on touching down); no clock. The gymnast respawns at "spawner".
using UnityEngine;
using UnityEngine.UI;

public static class Tutosol
{
    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", typeof(ragtutosol), g =>
        {
            tutosol t = g.AddComponent<tutosol>();
            t.perso = g.GetComponent<AudioSource>();
            t.fall = new AudioClip("aie", 1);
        });
    }

    public static void Construire()
    {
        Sol.Plateau("spawner");
        Jeu.Objet("tuto").AddComponent<Animator>();
        Sol.Depart(Personnage());
        Jeu.hud = Afficher;
    }

    public static void Afficher()
    {
        Animator tuto = GameObject.Find("tuto").GetComponent<Animator>();
        Jeu.sortie.WriteLine("power " + GameObject.Find("puissance").GetComponent<Image>().fillAmount.ToString("0.00") + " | hint: "
            + (tuto.GetBool("acompris") ? "swipe now" : tuto.GetBool("ausol") ? "landed" : "run") + " | execution " + scoremanagerfloor.exe);
    }

    // A tucked front salto, then a run off the mat.
    public static void Jouer()
    {
        Jeu.Secondes(1);
        Sol.Salto(1.8f);
        Jeu.Secondes(1);
        Afficher();
        Sol.Sortir();
        Afficher();
    }
}
