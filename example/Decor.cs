// Scene dressing: the judges and the camera in the play scenes, the ragdoll in the menu.
public static class Decor
{
    public static void Salle() { }
    public static void Menu() { }
}
