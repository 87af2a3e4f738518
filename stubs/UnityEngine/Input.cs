/*
 * A stand-in for the Unity engine: touches and keys, as the host feeds them for one frame.
 */
namespace UnityEngine {
    public struct Touch {
        // As in Unity, y counts from the bottom of the screen.
        public Vector2 position;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input {
        public static int touchCount { get { return Host.touches.Count; } }

        public static Touch[] touches {
            get { return Host.touches.ConvertAll(p => new Touch { position = p }).ToArray(); }
        }

        public static bool GetKey(string name) { return Host.keys.Contains(name); }

        public static bool GetKey(KeyCode key) {
            return GetKey(key == KeyCode.UpArrow ? "up" : key == KeyCode.DownArrow ? "down" : key == KeyCode.LeftArrow ? "left" : "right");
        }

        // -1, 0 or 1 from the arrow keys and WASD.
        public static float GetAxis(string axisName) {
            bool horizontal = axisName == "Horizontal";
            float more = GetKey(horizontal ? "right" : "up") || GetKey(horizontal ? "d" : "w") ? 1 : 0;
            float less = GetKey(horizontal ? "left" : "down") || GetKey(horizontal ? "a" : "s") ? 1 : 0;
            return more - less;
        }
    }
}
