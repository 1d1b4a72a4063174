// Scene "tutotramp": its objects and a short scripted routine.
public static class Tutotramp
{
    public static void Construire() { }
    public static void Jouer() { }
}
