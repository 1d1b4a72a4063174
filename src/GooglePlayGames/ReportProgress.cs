/*
 * Internal signature reporting a double progress for an id, answered through a bool callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
