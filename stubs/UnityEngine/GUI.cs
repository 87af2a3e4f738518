/*
 * A stand-in for the Unity engine: the immediate-mode GUI and the screen. GUI.Box, GUI.Button and
 * GUI.Label record what they draw; a tap goes to the first button drawn in that frame whose rect,
 * through GUI.matrix, holds it.
 */
namespace UnityEngine {
    public static class Screen {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
        public static float dpi { get { return 160; } }
    }

    public sealed class GUIStyle {
        public int fontSize;
    }

    public sealed class GUISkin : Object {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    public sealed class GUITexture : Behaviour {
        public Rect pixelInset;
    }

    public static class GUI {
        static readonly GUISkin builtIn = new GUISkin { name = "default" };
        static GUISkin current;

        public static GUISkin skin {
            get { return current ?? builtIn; }
            set { current = value; }
        }
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color contentColor = Color.white;

        internal static void Reset() {
            current = null;
            matrix = Matrix4x4.identity;
            contentColor = Color.white;
        }

        public static void Box(Rect position, string text) { Host.Draw("Box", position, text); }
        public static void Label(Rect position, string text) { Host.Draw("Label", position, text); }

        public static bool Button(Rect position, string text) {
            Host.Draw("Button", position, text);
            if (Host.click == null || !position.Contains(matrix.Unapply(Host.click.Value))) return false;
            Host.click = null;
            return true;
        }
    }
}
