// Scene "tutosol": its objects and a short scripted routine.
public static class Tutosol
{
    public static void Construire() { }
    public static void Jouer() { }
}
