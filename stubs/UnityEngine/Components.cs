// Plain stand-in for the Unity engine, not Unity itself: the built-in components that the scripts in
// src/ use. No physics, rendering, navmesh or sound is done; the host sends what those would.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Cube }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component { }

    /// <summary>What the host's physics hands to OnCollisionEnter/Stay/Exit.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public string name { get; set; }

        public Material() { }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var color) ? color : default;
    }

    public class Renderer : Component
    {
        Material[] slots = { new Material { name = "Default-Material" } };
        bool ownCopy;

        public Material sharedMaterial { get => slots[0]; set { slots[0] = value; ownCopy = false; } }

        /// <summary>The first read makes this renderer's own copy, so changes to it touch no other object.</summary>
        public Material material
        {
            get
            {
                if (!ownCopy) { slots[0] = new Material(slots[0]); ownCopy = true; }
                return slots[0];
            }
            set => sharedMaterial = value;
        }

        /// <summary>A copy of the array; setting it replaces every slot.</summary>
        public Material[] materials { get => (Material[])slots.Clone(); set { slots = (Material[])value.Clone(); ownCopy = false; } }
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    /// <summary>The host sets the playing state with Play; layer 0 reads it.</summary>
    public class Animator : Behaviour
    {
        string state = "Idle";
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>No navmesh: the agent heads straight for its destination at its speed each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 destination;
        public float speed { get; set; } = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            (destination, hasDestination) = (target, true);
            return true;
        }

        void Update()
        {
            if (!hasDestination) return;
            var toGo = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toGo.magnitude <= step ? destination : transform.position + toGo.normalized * step;
        }
    }
}
