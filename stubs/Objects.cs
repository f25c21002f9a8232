// A plain stand-in for the Unity engine's objects and components: state only, recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        /// <summary>
        /// Only this conversion sees destruction here; == is not overloaded, so a destroyed object
        /// does not compare equal to null as it does in Unity.
        /// </summary>
        public static implicit operator bool(Object exists) => (object)exists != null && !exists.destroyed;
    }

    public class GameObject : Object
    {
        public string tag;
        public bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();
        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUIText guiText => GetComponent<GUIText>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        /// <summary>The first active object of that name, in creation order.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(g => g.active && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(g => g.active && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Renderer renderer => GetComponent<Renderer>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        /// <summary>The component of that class name on the same object.</summary>
        public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// A plain field in this stub: setting it does not make the child follow its parent's later
        /// moves, as Unity's does.
        /// </summary>
        public Transform parent;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float angularDrag;
        public bool useGravity;
        public bool isKinematic;

        /// <summary>Turns the body with unit inertia over this step, unless it is kinematic.</summary>
        public void AddTorque(Vector3 torque)
        {
            if (!isKinematic) angularVelocity = angularVelocity + torque * Time.deltaTime;
        }
    }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// The same Material object is handed out on every read here, where Unity's material
        /// property gives the renderer its own copy.
        /// </summary>
        public Material material = new Material();
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class AnimationState
    {
        public string name;
        public float time;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string clip]
        {
            get
            {
                var state = states.Find(s => s.name == clip);
                // An unknown clip name makes a new state here, where Unity gives null.
                if (state == null) states.Add(state = new AnimationState { name = clip });
                return state;
            }
        }

        /// <summary>Plays the default clip, the first one the object has.</summary>
        public void Play() => Play(states[0].name);

        public void Play(string clip)
        {
            this[clip].enabled = true;
            Engine.events.Add("play " + gameObject.name + " " + clip);
        }

        /// <summary>Stops the clip and rewinds it.</summary>
        public void Stop(string clip)
        {
            this[clip].enabled = false;
            this[clip].time = 0;
        }

        /// <summary>Poses the object at its enabled states' times; there is no pose to apply here.</summary>
        public void Sample() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Engine.events.Add("audio " + clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public static Camera mainCamera => Engine.objects.Find(g => g.active && g.GetComponent<Camera>())?.GetComponent<Camera>();

        /// <summary>A fixed projection: 100 pixels a unit, the camera's point at the screen's centre.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            return new Vector3(Screen.width / 2 + offset.x * 100, Screen.height / 2 + offset.y * 100, offset.z);
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class GUIText : Behaviour
    {
        public string text;
        public Material material = new Material();
        public Font font;
        public float tabSize;
        public TextAnchor anchor;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
        public Rect pixelInset;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
