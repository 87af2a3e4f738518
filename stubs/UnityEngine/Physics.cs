/*
 * A stand-in for the Unity engine: rigidbodies, box colliders and a plain physics step. Each frame a
 * body that is not kinematic gains gravity and the forces added since the last step, and moves one
 * axis at a time; meeting another collider's box, it stops there. Both objects get
 * OnCollisionEnter, then OnCollisionStay every frame while they keep touching.
 */
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Rigidbody : Component {
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        internal Vector3 force;
        internal Vector3 torque;

        public void AddForce(Vector3 f) { force = force + f; }
        public void AddTorque(Vector3 t) { torque = torque + t; }
    }

    public class Collider : Component { }

    // A box of the given size around its object's position.
    public sealed class BoxCollider : Collider {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal Vector3 Min(Vector3 position) { return position + center - size / 2; }
        internal Vector3 Max(Vector3 position) { return position + center + size / 2; }
    }

    public sealed class Collision {
        public Vector3 relativeVelocity { get; private set; }
        public GameObject gameObject { get; private set; }

        internal Collision(Vector3 relativeVelocity, GameObject other) {
            this.relativeVelocity = relativeVelocity;
            gameObject = other;
        }
    }

    public static class Physics {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float Touch = 0.01f;
        static readonly List<BoxCollider[]> contacts = new List<BoxCollider[]>();

        internal static void Clear() { contacts.Clear(); }

        internal static void Step(float dt) {
            if (dt == 0) return;
            List<BoxCollider> colliders = new List<BoxCollider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (GameObject go in Host.scene) {
                // Only BoxCollider takes part here; Unity also collides spheres, capsules, meshes
                // and other shapes.
                BoxCollider collider = go.GetComponent<BoxCollider>();
                if (collider != null) colliders.Add(collider);
                Rigidbody body = go.rigidbody;
                if (body != null && !body.isKinematic) bodies.Add(body);
            }
            List<BoxCollider[]> entered = new List<BoxCollider[]>();
            List<Vector3> enteredVelocity = new List<Vector3>();
            foreach (Rigidbody body in bodies) {
                body.velocity = body.velocity + (body.force / body.mass + (body.useGravity ? gravity : Vector3.zero)) * dt;
                // Spin grows by torque over mass, while Unity divides by the inertia tensor; no
                // angular drag slows it here.
                body.angularVelocity = body.angularVelocity + body.torque / body.mass * dt;
                body.force = Vector3.zero;
                body.torque = Vector3.zero;
                body.transform.Rotate(body.angularVelocity * Mathf.Rad2Deg * dt);
                BoxCollider box = body.GetComponent<BoxCollider>();
                Vector3 position = body.transform.position;
                bool stopped = false;
                for (int axis = 0; axis < 3; axis++) {
                    float move = body.velocity[axis] * dt;
                    if (move == 0) continue;
                    position[axis] += move;
                    if (box == null) continue;
                    foreach (BoxCollider other in colliders) {
                        if (other.gameObject == body.gameObject || !Overlap(box, position, other, -Touch / 10)) continue;
                        position[axis] = move > 0
                            ? other.Min(other.transform.position)[axis] - box.size[axis] / 2 - box.center[axis]
                            : other.Max(other.transform.position)[axis] + box.size[axis] / 2 - box.center[axis];
                        stopped = true;
                        if (Find(box, other) == null) {
                            entered.Add(new BoxCollider[] { box, other });
                            enteredVelocity.Add(body.velocity - Velocity(other));
                            contacts.Add(entered[entered.Count - 1]);
                        }
                    }
                }
                body.transform.position = position;
                // One blocked axis zeroes all three components of velocity, with none of the
                // bounce or friction Unity's contact solver applies.
                if (stopped) body.velocity = Vector3.zero;
            }
            for (int i = 0; i < entered.Count; i++) {
                Tell(entered[i], "OnCollisionEnter", enteredVelocity[i]);
            }
            foreach (BoxCollider[] pair in contacts.ToArray()) {
                if (entered.Contains(pair)) continue;
                if (pair[0] == null || pair[1] == null || !Overlap(pair[0], pair[0].transform.position, pair[1], Touch)) {
                    contacts.Remove(pair);
                    continue;
                }
                Tell(pair, "OnCollisionStay", Velocity(pair[0]) - Velocity(pair[1]));
            }
        }

        static Vector3 Velocity(Collider c) {
            return c.rigidbody != null ? c.rigidbody.velocity : Vector3.zero;
        }

        static void Tell(BoxCollider[] pair, string message, Vector3 relativeVelocity) {
            Host.SendAll(pair[0].gameObject, message, new Collision(relativeVelocity, pair[1].gameObject));
            Host.SendAll(pair[1].gameObject, message, new Collision(-relativeVelocity, pair[0].gameObject));
        }

        static BoxCollider[] Find(BoxCollider a, BoxCollider b) {
            return contacts.Find(p => p[0] == a && p[1] == b || p[0] == b && p[1] == a);
        }

        // Whether the boxes overlap, or come within margin of it.
        static bool Overlap(BoxCollider a, Vector3 position, BoxCollider b, float margin) {
            Vector3 aMin = a.Min(position), aMax = a.Max(position);
            Vector3 bMin = b.Min(b.transform.position), bMax = b.Max(b.transform.position);
            for (int axis = 0; axis < 3; axis++) {
                if (aMin[axis] > bMax[axis] + margin || aMax[axis] < bMin[axis] - margin) return false;
            }
            return true;
        }
    }
}
