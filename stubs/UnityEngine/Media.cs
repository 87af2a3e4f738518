/*
 * A stand-in for the Unity engine: audio, particles, lights, materials, renderers, cameras and text
 * assets, as plain as the game's scripts allow. Nothing is heard or seen: they keep their state.
 */
namespace UnityEngine {
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener {
        public static float volume = 1;
    }

    public sealed class ParticleSystem : Component {
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public sealed class Light : Behaviour {
        public Color color = Color.white;
    }

    public sealed class Material : Object { }

    public sealed class Renderer : Component {
        public Material material;
    }

    public sealed class Camera : Behaviour {
        // The first camera of the scene tagged MainCamera.
        public static Camera main {
            get {
                foreach (GameObject go in Host.scene) {
                    Camera camera = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && camera != null) return camera;
                }
                return null;
            }
        }
    }

    public sealed class TextAsset : Object {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }
}
