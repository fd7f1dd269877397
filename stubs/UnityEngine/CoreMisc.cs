// Stand-in for UnityEngine's Application, Debug, SystemInfo and TextAsset.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string persistentPath;

        // Set by the player or a test before the game reads it; by default a folder under the user's home.
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                    persistentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game");
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        // The folder of the program, which holds the copied Resources folder.
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static bool isEditor { get { return false; } }

        // Set by Quit; the player stops when it sees it.
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }

        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

        internal static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }

    public class TextAsset : Object
    {
        internal byte[] data;

        public byte[] bytes { get { return data; } }
    }
}
