// Stands in for the Unity engine: bodies, wheels and collisions with no more physics than src/ needs (no gravity,
// no collision detection: the host says when a body is hit or a wheel touches the ground), sound, light, UI and
// the named placeholders that stand for missing art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum RigidbodyConstraints { None, FreezeAll }

    public class Rigidbody : Component {
        public Vector3 velocity, centerOfMass;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;
        Vector3 force;
        readonly List<Collision> hits = new List<Collision>();

        public void AddForce(Vector3 f) { force += f; }
        public void AddForceAtPosition(Vector3 f, Vector3 position) { force += f; }
        public Vector3 GetPointVelocity(Vector3 point) => velocity;

        // The host hits the body; the hit is handed on in the next physics step.
        public void Collide(Collision collision) { hits.Add(collision); }

        internal void Step(float dt) {
            velocity = constraints == RigidbodyConstraints.FreezeAll ? Vector3.zero : (velocity + force * (dt / mass)) * Mathf.Clamp01(1 - drag * dt);
            force = Vector3.zero;
            transform.position += velocity * dt;
            foreach (Collision hit in hits) {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, "OnCollisionEnter", hit);
            }
            hits.Clear();
        }
    }

    public struct ContactPoint {
        public Vector3 point;
    }

    public class Collision {
        public Vector3 impulse { get; }
        readonly ContactPoint contact;
        public Collision(Vector3 impulse, Vector3 point) { this.impulse = impulse; contact.point = point; }
        public ContactPoint GetContact(int index) => contact;
    }

    public class WheelCollider : Component {
        public bool isGrounded { get; set; }
        public float brakeTorque;
        public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float pitch = 1f, volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public class Light : Behaviour {
        public float intensity = 1f;
    }

    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class Material : Object { public Material(string name) { this.name = name; } }
    public class Gradient : Object { public Gradient(string name) { this.name = name; } }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour {
        public float value;
    }

    public class Text : Behaviour {
        public string text;
    }
}
