// Stand-in for the Unity engine's running part: the scene of live GameObjects and the frame step,
// which calls the scripts' messages by name as the engine does. The host builds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Action<string> buildScene;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// Start before each script's first Update, then Update, then OnCollisionEnter on both objects
		// of each contact begun (spheres of diameter 1), then OnGUI.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			MonoBehaviour[] scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts)
			{
				if (started.Add(script))
				{
					Send(script, "Start");
				}
				Send(script, "Update");
			}

			HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
			foreach (GameObject a in scene)
			{
				foreach (GameObject b in scene)
				{
					Vector3 p = a.transform.position, q = b.transform.position;
					if (a != b && (p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) + (p.z - q.z) * (p.z - q.z) < 1)
					{
						contacts.Add((a, b));
					}
				}
			}
			foreach ((GameObject a, GameObject b) in contacts.Except(touching).ToArray())
			{
				foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>().ToArray())
				{
					Send(script, "OnCollisionEnter", new Collision { gameObject = b });
				}
			}
			touching = contacts;

			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "OnGUI");
			}
			Input.previous = new HashSet<KeyCode>(Input.held);
			Input.click = null;
		}

		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null && scene.Contains(script.gameObject))
			{
				method.Invoke(script, args);
			}
		}
	}
}
