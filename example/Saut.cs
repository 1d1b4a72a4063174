// Scene "saut": its objects and a short scripted routine.
public static class Saut
{
    public static void Construire() { }
    public static void Jouer() { }
}
