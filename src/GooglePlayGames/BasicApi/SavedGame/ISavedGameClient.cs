using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Client for interacting with saved games.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens a save game with the specified automatic conflict resolution strategy.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="source">Whether or not to read from cache. Network is not considered
        /// for this call.</param>
        /// <param name="resolutionStrategy">Resolution strategy.</param>
        /// <param name="callback">Callback.</param>
        void OpenWithAutomaticConflictResolution(
            string filename,
            DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens a saved game with the specified conflict callback.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="source">Whether or not to read from cache.</param>
        /// <param name="prefetchDataOnConflict">If set to <c>true</c> the data for both conflicting
        /// saved games is prefetched and provided to the conflictCallback.</param>
        /// <param name="conflictCallback">Callback to handle a conflict. NOTE: This callback will
        /// only be invoked if there is actually a conflict.</param>
        /// <param name="completedCallback">Callback to handle the completion of the "Open" call.</param>
        void OpenWithManualConflictResolution(
            string filename,
            DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the data for a particular saved game.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        /// <param name="completedCallback">Callback.</param>
        void ReadBinaryData(
            ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Show UI for selecting a saved game. Note: this is the "easy mode" way to open saved games.
        /// Users can manage saved games (i.e. delete) using this API.
        /// </summary>
        /// <param name="uiTitle">User interface title.</param>
        /// <param name="maxDisplayedSavedGames">Max displayed saved games. Implementation permitting
        /// more space is given to displaying saved games to the user.
        /// </param>
        /// <param name="showCreateSaveUI">If true the user interface will display an option
        /// for creating a saved game. NOTE, the saved games name will be automatically generated. 
        /// To customize the name call OpenWithAutomaticConflictResolution directly which does not display
        /// any UI but will create and open a saved game with a specified name if it does not exist.
        /// </param>
        /// <param name="showDeleteSaveUI">If set to <c>true</c> the user interface will display an option
        /// for deleting a saved game.</param>
        /// <param name="callback">Callback.</param>
        void ShowSelectSavedGameUI(
            string uiTitle,
            uint maxDisplayedSavedGames,
            bool showCreateSaveUI,
            bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commit the specified metadata, updateForMetadata and updatedBinaryData.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        /// <param name="updateForMetadata">If set to <c>true</c> the metadata is updated for metadata.</param>
        /// <param name="updatedBinaryData">Updated binary data.</param>
        /// <param name="callback">Callback.</param>
        void CommitUpdate(
            ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetches all saved games.
        /// </summary>
        /// <param name="source">Whether or not to read from cache or network.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllSavedGames(
            DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Delete the specified metadata.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
