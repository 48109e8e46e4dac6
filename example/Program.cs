// Console example that does the engine's part for the scripts in src/: it builds the scenes, runs
// one frame of 1/60 s for each typed line and shows what the screen would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	static readonly string[] buttons = { "loadCred", "loadInstr", "loadTitle", "loadLvl1" };

	public static void Main()
	{
		Start();
		Console.WriteLine(Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Run(line));
		}
	}

	public static void Start()
	{
		Engine.buildScene = Build;
		Application.LoadLevel("Title");
	}

	// In lvl1 a line names the keys held (W, A, S, D) or is "click X Y"; in the other scenes it
	// names a button, one of Loader's methods.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		bool click = words[0] == "click", level = Application.loadedLevelName == "lvl1";
		Input.click = click ? new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0) : (Vector3?)null;
		Input.held = new HashSet<KeyCode>(Enum.GetValues<KeyCode>().Where(key => level && !click && line.ToUpper().Contains(key.ToString())));
		if (!level && buttons.Contains(words[0]))
		{
			typeof(Loader).GetMethod(words[0]).Invoke(Engine.scene[0].GetComponent<Loader>(), null);
		}
		Engine.Step(1 / 60f);
		return Show();
	}

	static string Show()
	{
		if (Application.loadedLevelName != "lvl1")
		{
			return "scene " + Application.loadedLevelName + ", buttons: " + string.Join(" ", buttons);
		}
		IEnumerable<string> shown = Engine.scene.Select(o => o.GetComponent<GUIText>() is GUIText score
			? o.name + " \"" + score.text + "\""
			: string.Format("{0} ({1:F2}, {2:F2}, {3:F2})", o.name, o.transform.position.x, o.transform.position.y, o.transform.position.z));
		return string.Join("  ", shown) + (Engine.scene[0].GetComponent<MoveCharacter>().lost ? "  LOST" : "  playing");
	}

	static void Build(string name)
	{
		if (name != "lvl1")
		{
			Add(name, "Untagged").AddComponent<Loader>();
			return;
		}
		GameObject player = Add("player", "Player");
		player.transform.position = new Vector3(0, 0, 5);
		player.AddComponent<AudioSource>();
		MoveCharacter mover = player.AddComponent<MoveCharacter>();
		mover.catchSFX = new AudioClip { name = "catch" };
		mover.endSFX = new AudioClip { name = "end" };
		mover.meteorPrefab = new GameObject("meteor") { tag = "meteor" };
		mover.meteorPrefab.AddComponent<MeteorController>();
		mover.explosion = new GameObject("explosion");
		mover.scoreTxt = Add("score", "Untagged").AddComponent<GUIText>();
		Add("gear", "gear").AddComponent<GearController>();
	}

	static GameObject Add(string name, string tag)
	{
		GameObject created = new GameObject(name) { tag = tag };
		Engine.scene.Add(created);
		return created;
	}
}
