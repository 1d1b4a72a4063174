// Scene "competition", the floor competition: the mat, the clock and the judges' scores; the
// gymnast (PlayerCompetition) runs while the mouse button is held and respawns at "spawnfloor".
using UnityEngine;
using UnityEngine.UI;

public static class Competition
{
    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", null, g => g.AddComponent<PlayerCompetition>());
    }

    public static void Construire()
    {
        Sol.Plateau("spawnfloor");
        // Only Notefloor's reussite is read here; it counts the saltos of a "sol" gymnast, so it is off.
        Sol.Juges().enabled = false;
        Sol.Depart(Personnage());
        Jeu.hud = Afficher;
    }

    public static void Afficher()
    {
        string temps = Jeu.Lire("temps");
        Jeu.sortie.WriteLine((temps == "" ? Jeu.Lire("compte") : temps) + " | power " + GameObject.Find("puissance").GetComponent<Image>().fillAmount.ToString("0.00")
            + " | execution " + Jeu.Lire("faultnote") + ", score " + Jeu.Lire("scorer") + " | " + Jeu.Lire("bestpoint"));
    }

    // After the countdown: a tucked front salto, then a run off the mat.
    public static void Jouer()
    {
        Jeu.Attendre(() => timer.goaction, 5);
        Sol.Salto(1.8f);
        Jeu.Secondes(1);
        Afficher();
        Sol.Sortir();
        Afficher();
    }
}
