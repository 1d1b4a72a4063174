// Stand-in for the Play Games plugin: empty declarations of the types that src/GooglePlayGames
// only names (in interfaces no game script calls), so those files compile.
namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { }
    public class PlayerStats { }
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadataUpdate { }
}
