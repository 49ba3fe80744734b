// Stand-in for the Unity engine (Unity 4 API): the objects and components that the scripts use.
// No rendering, gravity, collisions or hierarchy; see ../../README.md.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>
        /// Clones the whole GameObject of original with all its components (fields copied as they
        /// are); the clone is active and returned as the same kind of object as original.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            // Fields are copied shallowly, so lists and links to the source's components stay
            // shared, whereas Unity points references within the copied object at the clone and
            // adds a (Clone) suffix to its name.
            GameObject clone = (GameObject)source.MemberwiseClone();
            // A clone of an inactive object is active here, unlike Unity, where it stays inactive.
            clone.active = true;
            clone.components = new List<Component>();
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour)
                {
                    ((MonoBehaviour)copy).started = false;
                }
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.scene.Add(clone);
            if (component != null)
            {
                return clone.components[source.components.IndexOf(component)];
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        /// <summary>Host's part: the new object joins the scene, active, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value) { active = value; }

        /// <summary>Host's part: creates T with its own constructor.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.scene.FindAll(g => g.active && g.tag == tag).ToArray();
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.scene.Find(g => g.active && g.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public Component GetComponent(string type)
        {
            return gameObject.components.Find(c => c.GetType().Name == type);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        /// <summary>
        /// Equals localScale, with no parent scale, unlike Unity's product along the hierarchy.
        /// </summary>
        public Vector3 lossyScale { get { return localScale; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        // A flag only: the stand-in has no gravity.
        public bool useGravity = true;

        /// <summary>
        /// Sets the position at once, where Unity applies it in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    /// <summary>A box: centre transform.position, size lossyScale, rotation ignored.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain field shared by whoever assigns it, while Unity's renderer.material hands each
        /// renderer its own copy.
        /// </summary>
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The property name is ignored, while Unity sets the texture scale of the named property.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }

        public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
    }

    /// <summary>Blank: the stand-in draws nothing.</summary>
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioSource : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Only sets the flag, which then stays true, while in Unity isPlaying follows actual
        /// playback.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Animation : Component
    {
        internal List<AnimationState> states = new List<AnimationState>();

        /// <summary>Host's part: a clip is only a name and a length.</summary>
        public void AddClip(string name, float length)
        {
            states.Add(new AnimationState { name = name, length = length });
        }

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public bool isPlaying { get { return states.Exists(s => s.playing); } }

        /// <summary>
        /// Plays the first clip added, not Unity's default clip, and stops no other clip.
        /// </summary>
        public void Play() { states[0].playing = true; }

        public void Play(string animation) { this[animation].playing = true; }
    }

    public class AnimationState
    {
        internal bool playing;
        public string name;
        public float speed = 1;
        public float time;
        public float length;
    }
}
