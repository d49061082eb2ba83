using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// The player: does the host's part. It starts the engine on scene 0, reads one command a line
// and runs one frame after each; Scenes builds each level's objects.
public static class Player {
	public static void Main(string[] args)
	{
		Begin(args.Length > 0 && args[0] == "Android");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Begin(bool android)
	{
		MainMenuScene.IsgameStarted = false;    // a new run starts with the title
		Engine.Start(Scenes.Build, android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer);
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(name);
		int frames = 1;
		switch (words[0])
		{
		case "wait":
			frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 30);
			break;
		case "show":
			Show();
			break;
		case "click" when target != null:
			Button button = target.GetComponent<Button>();
			if (button == null)
			{
				Input.mousePosition = target.transform.position;    // the pointer on it, pressed for one frame
				Input.buttonDown = true;
			}
			else if (button.interactable)
			{
				button.onClick.Invoke();
			}
			break;
		case "down" when target != null && target.GetComponent<EventTrigger>() != null:
			target.GetComponent<EventTrigger>().pointerDown.Invoke();
			break;
		case "up" when target != null && target.GetComponent<EventTrigger>() != null:
			target.GetComponent<EventTrigger>().pointerUp.Invoke();
			break;
		case "click":
		case "down":
		case "up":
			Console.WriteLine(name + " is not on screen");
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame();
			Input.buttonDown = false;
		}
	}

	// The screen as text: each active object, its place and what it shows
	static void Show()
	{
		Console.WriteLine("Level " + Application.loadedLevel);
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Light light = go.GetComponent<Light>();
			Console.WriteLine("  " + go.name + " " + go.transform.position
				+ (text != null ? " \"" + text.text + "\"" : "")
				+ (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : "")
				+ (light != null ? (light.enabled ? " light on" : " light off") : ""));
		}
	}
}
