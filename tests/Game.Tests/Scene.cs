using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene of the start on a fresh engine, with prefs of its own and a fixed seed.
public static class Scene {
	public static readonly StringWriter output = new StringWriter();

	public static void Load(string scene, int seed = 1){
		Engine.echo = false;
		Engine.log.Clear();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Random.seed = seed;
		Driver.Load(scene);
	}

	public static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Logged(string text){
		return Engine.log.Any(line => line.Contains(text));
	}

	// The intro, then the menu (a saved distance over 500 skips the tutorial), then Start Run, or the tutorial and
	// its blank track, up to the trigger.
	public static Player StartRun(string button = "Start Run"){
		PlayerPrefs.SetFloat("TotalDistance", 1000);
		Driver.Click(null, output);
		Engine.Run(8.5f);
		Driver.Click(button, output);
		Engine.Run(1);
		return Find<Player>("Player");
	}
}
