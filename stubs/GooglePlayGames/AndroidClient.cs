// Stand-in for the Play Games plugin: the Android platform hooks, empty; NativeClient takes it as it is.
namespace GooglePlayGames.Android
{
    public class AndroidClient { }
}
