// Scenes "barre" and "fixe": their objects and a short scripted routine.
public static class Barre
{
    public static void Construire() { }
    public static void Fixe() { }
    public static void Jouer() { }
}
