// The start: plays Unity's part for the game. It registers the six levels in build order, loads level 0 and runs
// frames from the commands read from standard input, one a line, points in world units.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start()
	{
		Engine.Reset();
		Engine.AddLevel("MainMenu", Levels.Menu);
		Engine.AddLevel("SceneOne", Levels.Dough);
		Engine.AddLevel("SceneTwo", Levels.Bake);
		Engine.AddLevel("SceneThree", Levels.Cream);
		Engine.AddLevel("SceneFour", Levels.Decorate);
		Engine.AddLevel("SceneFive", Levels.Eat);
		Application.LoadLevel(0);
		Engine.Frame();
	}

	/// <summary>down X Y, move X Y, up, key NAME and wait S run frames; show NAME prints an object.</summary>
	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "down":
			case "move":
				Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0));
				Input.mouseHeld = true;
				Engine.Frame();
				break;
			case "up":
				Input.mouseHeld = false;
				Engine.Frame();
				break;
			case "key":
				Input.keysHeld.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Engine.Frame();
				Input.keysHeld.Clear();
				break;
			case "wait":
				for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0; frames--) Engine.Frame();
				break;
			case "show":
				Show(words[1]);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static void Show(string name)
	{
		GameObject found = Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		if (found == null)
		{
			Console.WriteLine(name + " not found");
			return;
		}
		Transform t = found.transform;
		string line = name + " at (" + Text(t.position.x) + ", " + Text(t.position.y) + ") scale (" + Text(t.localScale.x)
			+ ", " + Text(t.localScale.y) + ") rotation " + Text(t.eulerAngles.z) + (found.activeInHierarchy ? " active" : " inactive");
		tk2dSprite sprite = found.GetComponent<tk2dSprite>();
		tk2dTextMesh mesh = found.GetComponent<tk2dTextMesh>();
		if (sprite != null) line += " sprite " + sprite.spriteName;
		if (mesh != null) line += " text " + mesh.text;
		Console.WriteLine(line);
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static string Text(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }
}
