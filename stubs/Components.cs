// Stand-in for Unity: the components that the game's scripts use, written from their calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 forward
        {
            get
            {
                var x = rotation.eulerAngles.x * MathF.PI / 180;
                var y = rotation.eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles += eulers;
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;

        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Time.deltaTime;
            velocity.y += force.y * Time.deltaTime;
        }
    }

    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    public class Camera : Component
    {
        public static Camera main = new Camera();

        /// <summary>
        /// Returns the screen point unchanged, where Unity maps it through the camera's view and
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
