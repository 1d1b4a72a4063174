// Play Games panels, ads and the leaderboards' displays in the menu.
public static class Services
{
    public static void Menu() { }
}
