// Play Games panels, ads and the leaderboards' displays in the menu: the Play Games buttons' script
// with its not-connected panel "noco" (hidden until needed), the ad object, and in the leaderboard
// panel one text per table (vault, floor, trampoline), filled by its display script at start.
using UnityEngine;

public static class Services
{
    public static void Menu()
    {
        GameObject noco = Jeu.Objet("noco");
        noco.SetActive(false);
        Jeu.Script<gestiongoogleplay>(Jeu.Objet("googleplay"), g => g.noco = noco);
        Jeu.Script<pub>(Jeu.Objet("pub"));
        Transform classement = Jeu.Objet("classement").transform;
        Jeu.Texte("classementsaut", classement).gameObject.AddComponent<affscore>();
        Jeu.Texte("classementsol", classement).gameObject.AddComponent<affscoresol>();
        Jeu.Texte("classementtrampo", classement).gameObject.AddComponent<affscoretrampo>();
    }
}
