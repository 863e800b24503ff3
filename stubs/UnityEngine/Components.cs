// Stands in for the Unity engine's physics and rendering components: they hold what the scripts
// set and read; no body is moved and nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        /// <summary>
        /// Adds force × the fixed step to the velocity of a body of mass 1.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.GetValueOrDefault(name);
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }
}
