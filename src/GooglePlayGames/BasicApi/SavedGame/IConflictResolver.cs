namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface to resolve conflicts between saved games.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Resolve the conflict with the specified chosenMetadata.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata to resolve the conflict.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
