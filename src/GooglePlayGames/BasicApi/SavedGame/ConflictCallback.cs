namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Called when two saved games conflict (have a state mismatch), usually in an offline situation.
    /// The library is not sure about what the resolution should be. In any case, the caller of the
    /// Open API would be responsible for resolving the conflict by making one of the metadata objects
    /// the "winner" using the resolver callback and then committing the changes again to the Play
    /// Games backend.
    /// </summary>
    /// <param name="resolver">A callback to handle conflict resolution.</param>
    /// <param name="original">The current saved game data and metadata in the Google Play Games
    /// backend.
    /// </param>
    /// <param name="originalData">Original binary data, if available. If you opened the saved game
    /// using a call to OpenWithManualConflictResolution and set the forceLoadAsyncData to true then
    /// both the original and unmerged will be loaded and passed in here. Otherwise this should be
    /// assumed to be null.
    /// </param>
    /// <param name="unmerged">Device saved game data and metadata. This can also be retrieved in the
    /// ConflictResolver callback.
    /// </param>
    /// <param name="unmergedData">The binary data of the unmerged metadata, if available. If you
    /// opened the saved game using a call to OpenWithManualConflictResolution and set the
    /// forceLoadAsyncData to true then both the original and unmerged will be loaded and passed in
    /// here. Otherwise this should be assumed to be null.
    /// </param>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
