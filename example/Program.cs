// The host's part: sets the data folder, builds what the game's first scene holds (a main camera and the splash), runs frames until the splash moves on, and prints each level it reaches.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
		Directory.CreateDirectory(Application.persistentDataPath);

		GameObject camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";

		UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
		panel.alpha = 0f;
		GameObject splash = new GameObject("Splash");
		splash.SetActive(false);
		SlpashScript script = splash.AddComponent<SlpashScript>();
		script.panelFade = panel;
		script.loadNext = "startMenu";
		splash.SetActive(true);

		Console.WriteLine("Splash shown");
		for (int frame = 0; frame < 600 && Application.loadedLevelName == ""; frame++)
		{
			Engine.Frame(1f / 60f);
		}
		Console.WriteLine("Level reached: " + Application.loadedLevelName + " at " + Time.time.ToString("F2") + " s");
	}
}
