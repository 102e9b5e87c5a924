// Stand-in for the Unity engine: plain data types and the components src/ reads and writes.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        /// <summary>
        /// This drops trailing zeros and prints (5, 5, -3), where Unity's Vector3 prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Rect { }

    public class GUIStyle { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object { }

    public class Canvas : Behaviour { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class LineRenderer : Component
    {
        Vector3[] puntos = new Vector3[2];

        public Material material;
        public Color startColor, endColor;
        public float startWidth, endWidth;

        public void SetVertexCount(int count) => System.Array.Resize(ref puntos, count);

        public void SetPosition(int index, Vector3 position) => puntos[index] = position;

        public Vector3 GetPosition(int index) => puntos[index];

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; }
    }

    /// <summary>Looks straight at the x-y plane: screen and world share x and y.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first active object with a Camera component, whereas Unity's Camera.main
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main =>
            Escena.Objetos.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;

        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }
}
