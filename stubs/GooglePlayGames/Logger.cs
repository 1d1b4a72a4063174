// Stand-in for the Play Games plugin: its debug log, written to standard error.
using System;

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg) { Console.Error.WriteLine(msg); }
    }
}
