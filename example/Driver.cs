/*
 * Drives a built scene from text commands. Load hooks the level builder and the page-call hook,
 * registers accounts from a file and builds the chosen scene. Run parses one command, sets the
 * static Input fields and then steps or runs the Engine. The page-call hook records the sign-in
 * call in pageCall, which Login answers later. Aim and Show read the live objects and cameras to
 * find and report what is on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Does the engine's part: loads a scene, runs frames, feeds mouse and keys, answers the hosting page's calls and
// tells what the screen shows.
public static class Driver {

	/// <summary>
	/// Holds "object:method" from the latest GJAPI_AuthUser call, or null if none has come.
	/// </summary>
	static string pageCall;

	public static void Load(string scene){
		// The level index is ignored; any scene name other than chambers builds the runner.
		Application.levelBuilder = level => { if(scene == "chambers") ChambersScene.Load(); else RunnerScene.Load(); };
		Application.externalCall = (name, args) => {
			if(name == "GJAPI_AuthUser") pageCall = args[0] + ":" + args[1];
		};
		string accounts = Path.Combine(AppContext.BaseDirectory, "accounts.txt");
		if(File.Exists(accounts)){
			foreach(string line in File.ReadAllLines(accounts)){
				string[] parts = line.Split(':');
				// Only lines with exactly one colon are registered, so a line like a:b:c is
				// skipped.
				if(parts.Length == 2) GameJoltAPI.RegisterAccount(parts[0], parts[1]);
			}
		}
		pageCall = null;
		Engine.Clear();
		Application.levelBuilder(0);
	}

	public static void Run(string command, TextWriter output){
		// Text after # is dropped and the rest splits at the first space. For example, "click
		// Start Run # go" gives the command click and the argument Start Run.
		string[] words = command.Split('#')[0].Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : null;
		switch(words[0]){
			case "": break;
			case "wait": Engine.Run(Seconds(rest)); break;
			case "click": Click(rest, output); break;
			case "aim": Aim(rest, output); break;
			case "hold": Hold(Seconds(rest)); break;
			case "key": Key(rest); break;
			case "steer":
				string[] steer = rest.Split(' ');
				// Any first word other than left steers right, so "steer right 2" holds the axis
				// at 1 for two seconds.
				Steer(steer[0] == "left" ? -1 : 1, Seconds(steer[1]));
				break;
			case "login": Login(rest, output); break;
			case "show": Show(output); break;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static float Seconds(string text){
		// The invariant culture makes 0.5 parse the same way in every locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Puts the mouse on the object, as seen by a camera that shows it, the main camera first.
	// Of several objects with that name, one that a camera sees, and not hidden behind another, is taken.
	public static bool Aim(string name, TextWriter output){
		GameObject target = null;
		List<Camera> cameras = Engine.Live().Select(g => g.GetComponent<Camera>()).Where(c => c != null).ToList();
		cameras = cameras.OrderBy(c => c == Camera.main ? 0 : 1).ToList();
		List<GameObject> named = Engine.Live().Where(g => g.name == name).ToList();
		Camera seen = null;
		foreach(var pair in cameras.SelectMany(camera => named.Select(g => new { camera, candidate = g }))){
			Camera camera = pair.camera;
			GameObject candidate = pair.candidate;
			if(!camera.Sees(candidate.transform.position)) continue;
			RaycastHit hit;
			Vector3 point = camera.WorldToScreenPoint(candidate.transform.position);
			// A candidate counts as unhidden when the ray from the camera through its screen point
			// hits its own collider first. An object with no collider never counts.
			bool first = Physics.Raycast(camera.ScreenPointToRay(point), out hit, camera.farClipPlane) && hit.collider.gameObject == candidate;
			// The first visible pair is kept as a fallback. An unhidden pair replaces it and ends
			// the search.
			if(seen == null || first){ seen = camera; target = candidate; }
			if(first) break;
		}
		if(seen == null){
			output.WriteLine("no " + name + " on screen");
			return false;
		}
		Input.mousePosition = seen.WorldToScreenPoint(target.transform.position);
		return true;
	}

	public static void Click(string name, TextWriter output){
		if(name != null && !Aim(name, output)) return;
		// The press lasts one frame and the release another, so a click advances two frames.
		Input.mouseHeld = true;
		Engine.Step();
		Release();
	}

	public static void Hold(float seconds){
		Input.mouseHeld = true;
		Engine.Run(seconds);
		Release();
	}

	static void Release(){
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Engine.Step();
	}

	public static void Key(string key){
		Input.keysUp.Add(key);
		Engine.Step();
	}

	public static void Steer(float axis, float seconds){
		Input.horizontal = axis;
		Engine.Run(seconds);
		Input.horizontal = 0;
	}

	// The page answers the portal sign-in call with the account.
	public static void Login(string account, TextWriter output){
		// If no call has come yet, one frame is run, so a call the scene makes during that frame
		// can still be answered.
		if(pageCall == null) Engine.Step();
		if(pageCall == null){
			output.WriteLine("the page has no sign-in call to answer");
			return;
		}
		string[] call = pageCall.Split(':');
		GameObject receiver = GameObject.Find(call[0]);
		if(receiver != null) receiver.SendMessage(call[1], account);
	}

	public static void Show(TextWriter output){
		CultureInfo c = CultureInfo.InvariantCulture;
		List<Camera> cameras = Engine.Live().Select(g => g.GetComponent<Camera>()).Where(cam => cam != null).ToList();
		output.WriteLine("--- screen at " + Time.time.ToString("F2", c) + " s, time scale " + Time.timeScale.ToString(c) + ", volume " + AudioListener.volume.ToString("F2", c));
		foreach(GameObject g in Engine.Live().ToList()){
			TextMesh text = g.GetComponent<TextMesh>();
			// A text mesh is printed only when it is non-empty, scaled above 0.01 in x and seen by
			// some camera. A GUIText is printed with no such check.
			if(text != null && text.text != "" && g.transform.lossyScale.x > 0.01f && cameras.Any(cam => cam.Sees(g.transform.position))) output.WriteLine("text  " + g.name + ": " + text.text.Replace("\n", " "));
			GUIText guiText = g.GetComponent<GUIText>();
			if(guiText != null && guiText.text != "") output.WriteLine("text  " + g.name + ": " + guiText.text);
			AudioSource music = g.GetComponent<AudioSource>();
			if(music != null && music.playing && music.clip != null) output.WriteLine("music " + music.clip + " (pitch " + music.pitch.ToString("F2", c) + ")");
		}
		if(Cursor.current != null) output.WriteLine("cursor " + Cursor.current.name);
		Camera main = Camera.main;
		if(main == null) return;
		output.WriteLine("camera " + main.name + " at " + main.transform.position);
		// Lists at most 30 rendered, non-text objects that the main camera sees, nearest first.
		var near = Engine.Live().Where(g => g.GetComponent<Renderer>() != null && g.GetComponent<TextMesh>() == null && main.Sees(g.transform.position))
			.OrderBy(g => Vector3.Distance(g.transform.position, main.transform.position)).Take(30);
		foreach(GameObject g in near) output.WriteLine("seen  " + g.name + " at " + g.transform.position + " turned " + g.transform.rotation.eulerAngles);
	}
}
