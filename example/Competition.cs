// Scene "competition": its objects and a short scripted routine.
public static class Competition
{
    public static void Construire() { }
    public static void Jouer() { }
}
