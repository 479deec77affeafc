// Stand-in for the Unity engine, not Unity: the value types, components, assets and static services
// that the game's scripts use. What a player would see or hear change is printed through Engine.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f); } }
		public override string ToString() { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
		}
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public void SetColor(string propertyName, Color value) {
			// Only "_Color" is kept; any other property name is ignored, unlike Unity, which
			// stores it on the material.
			if (propertyName == "_Color") color = value;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Collider : Component {
	}

	public class TextMesh : Component {
		string shown = "";

		public string text {
			get { return shown; }
			set {
				shown = value;
				if (!Engine.building && gameObject.activeInHierarchy) Engine.Print(gameObject.name + (value == "" ? " is cleared" : ": \"" + value + "\""));
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() {
			Engine.Print("sound " + (clip == null ? "(none)" : clip.name) + " from " + gameObject.name);
		}
	}

	public struct Ray {
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>The pointer's ray hits the active collider under the pointer.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { collider = Engine.Under() };
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Any active object's Camera counts, unlike Unity, which needs the MainCamera tag.
		/// </summary>
		public static Camera main { get { return Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		/// <summary>
		/// The Ray is empty; Physics.Raycast here ignores it and hits whatever Engine.Under gives.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public enum KeyCode {
		Return, Space, KeypadEnter, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
	}

	public static class Input {
		/// <summary>
		/// Always zero in this stub, unlike Unity, which reports the real pointer.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return Engine.buttons.Contains(button); }
	}

	public enum CursorMode {
		Auto,
	}

	public static class Cursor {
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
			Engine.Print("cursor " + (texture == null ? "(system)" : texture.name));
		}
	}

	public static class Screen {
		static bool locked;
		public static bool lockCursor {
			get { return locked; }
			set { locked = value; Engine.Print(value ? "cursor locked" : "cursor unlocked"); }
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void Quit() { Engine.quit = true; Engine.Print("application quits"); }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.FrameStep; } }
	}

	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}
}
