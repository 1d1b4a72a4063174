// Scene "tutotramp", the trampoline tutorial: the bed and the gymnast of the trampoline, with no
// clock and no score.
using UnityEngine;

public static class Tutotramp
{
    public static GameObject Personnage()
    {
        return Jeu.Gymnaste("gymnaste", typeof(tutoragtramp), g => g.AddComponent<tutotramp>().situation = tutotramp.trajet.dessend);
    }

    public static void Construire()
    {
        Trampo.Plateau(new[] { Personnage(), Personnage() });
        Jeu.hud = Afficher;
    }

    public static void Afficher() { Jeu.sortie.WriteLine(Trampo.Corps()); }

    // A charged straight bounce, a tucked salto, a salto with twists, then half a tucked salto that
    // lands on the back: 2 s later the gymnast is back in the air.
    public static void Jouer()
    {
        Trampo.Rebond(0, 0, false);
        Trampo.Rebond(100, 1.2f, false);
        Trampo.Rebond(-100, 0, true);
        Trampo.Rebond(100, 0.6f, false);
        Afficher();
        Jeu.Secondes(3);
        Afficher();
    }
}
