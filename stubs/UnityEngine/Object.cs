/*
 * A stand-in for the Unity engine: objects, game objects, components and transforms. A destroyed
 * object compares equal to null, as in Unity.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original) {
            // Only game objects clone here: a component fails the cast, while Unity clones its
            // game object and returns the matching component.
            return Host.Clone((GameObject)original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject copy = Host.Clone((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Removes the game object at the end of the frame.
        public static void Destroy(Object obj) {
            if (obj != null) {
                // Unity's Destroy also takes a component and removes only that component; here
                // anything but a game object fails the cast.
                Host.destroyQueue.Add((GameObject)obj);
            }
        }

        public static bool operator ==(Object a, Object b) {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object && this == (Object)other; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// The name alone, while Unity adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        // A new game object joins the running scene, as in Unity.
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (Host.scene.Contains(this) && !Host.loading) {
                Host.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components) {
                if (c is T) return (T)c;
            }
            return null;
        }

        public Component GetComponent(string type) {
            return components.Find(c => c.GetType().Name == type);
        }

        public static GameObject Find(string name) {
            return Host.scene.Find(go => go.name == name && !go.destroyed);
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }

        // The Unity 4 shortcuts.
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        // Calls the method by name after time seconds, then every repeatRate seconds of game time.
        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Host.invokes.Add(new Host.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public static void print(object message) {
            // Writes to standard error, while Unity's print goes to the Unity log.
            Console.Error.WriteLine(message);
        }
    }

    public enum Space { World, Self }

    // Plain: Translate and Rotate add up, whatever the rotation.
    public sealed class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public Vector3 localEulerAngles {
            get { return rotation.eulerAngles; }
            set { rotation.eulerAngles = value; }
        }

        public void Translate(Vector3 translation) { position = position + translation; }
        public void Translate(Vector3 translation, Space relativeTo) { Translate(translation); }
        public void Rotate(Vector3 eulerAngles) { rotation.eulerAngles = rotation.eulerAngles + eulerAngles; }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { Rotate(eulerAngles); }
    }
}
