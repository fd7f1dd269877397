// Stand-in for UnityEngine's Screen, Resolution, Cursor and CursorLockMode: a 1920x1080 screen
// by default, changed by SetResolution; the cursor settings are only kept.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen = true;

        private static readonly int[,] sizes =
        {
            { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 1024 }, { 1366, 768 },
            { 1600, 900 }, { 1680, 1050 }, { 1920, 1080 }
        };

        /// The sizes the display offers, smallest first as Unity lists them.
        public static Resolution[] resolutions
        {
            get
            {
                var list = new Resolution[sizes.GetLength(0)];
                for (int i = 0; i < list.Length; i++)
                    list[i] = new Resolution { width = sizes[i, 0], height = sizes[i, 1] };
                return list;
            }
        }

        /// The size the game runs at (Unity gives this in full screen).
        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }
}
