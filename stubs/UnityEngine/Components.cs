// Stand-in for the Unity engine (UnityEngine.dll): the built-in components that the scripts reach. They
// record what they are told (sprite, colour, size, animation state, playing) and give 2D boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
        public int sortingOrder;
        public bool flipX, flipY;
        public Bounds bounds { get { return Bounds.Around(this, size, true); } }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played, and the bools set; Rebind clears both.</summary>
        public string state = "";
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void Play(string stateName) { state = stateName; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void Rebind() { state = ""; bools.Clear(); }
        public override string ToString() { return state + string.Concat(bools.Where(b => b.Value).Select(b => " " + b.Key)); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>The box's size; zero follows the sprite's size, or one unit without a sprite.</summary>
        public Vector2 size;
        /// <summary>Empty while the collider is disabled or its object inactive.</summary>
        public Bounds bounds
        {
            get
            {
                SpriteRenderer sprite = GetComponent<SpriteRenderer>();
                return Bounds.Around(this, size.x > 0 ? size : sprite != null ? sprite.size : Vector2.one, enabled);
            }
        }
    }

    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Camera : Behaviour
    {
        public float aspect = 1.5f;
        /// <summary>The active camera on an object tagged MainCamera.</summary>
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
        /// <summary>Screen points are world units from the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToList()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>The button being clicked, set by the player.</summary>
        public GameObject currentSelectedGameObject;
    }
}
