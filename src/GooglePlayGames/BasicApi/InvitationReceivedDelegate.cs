/*
 * Handler signature taking a multiplayer Invitation and a shouldAutoAccept flag.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
