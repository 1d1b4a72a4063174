// Scene "trampo": its objects and a short scripted routine.
public static class Trampo
{
    public static void Construire() { }
    public static void Jouer() { }
}
