// Stand-in for the Unity engine: only the members that the scripts in src/ call, each doing its
// real work. The engine's running part (scene, frame step, contacts) is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance == 0 || distance <= maxDistanceDelta)
			{
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + generator.Next(16777217) / 16777216f * (max - min);
		}

		// The upper end is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { W, A, S, D }

	public static class Input
	{
		// Set by the host before a frame: the keys held and a click in GUI coordinates.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> previous = new HashSet<KeyCode>();
		public static Vector3? click;

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return previous.Contains(key) && !held.Contains(key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600, whereas Unity reports the real window size.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			// Nothing is drawn and the text is ignored; unlike Unity, the button counts as pressed
			// whenever a click this frame falls inside its rectangle.
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Engine.scene.Clear();
			loadedLevelName = name;
			Engine.buildScene(name);
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		internal void CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			owner.components.Add(copy);
		}
	}

	public class MonoBehaviour : Component
	{
		// The copy joins the running scene; its Start and Update run from the next frame.
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			foreach (Component component in original.components)
			{
				component.CopyTo(copy);
			}
			Engine.scene.Add(copy);
			return copy;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class AudioClip
	{
		public string name;
	}

	// The sound device: a clip played is written to the console.
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
