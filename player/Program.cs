// The start: does the Unity player's part and no more. It registers the game's scenes (each a
// root object carrying the game's own components that the scene held), loads the first scene or
// the one named, runs frames, feeds the steps given as input and prints what the last frame drew.
//
//   dotnet run --project player -- [Scene] [steps...]
//   steps: click X,Y | move X,Y | key KeyName | hold KeyName | release KeyName | frames N
//   (X,Y in screen pixels from the top left of a 1920x1080 screen)
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	public static void registerScenes() {
		SceneManager.RegisterScene("DemoStartup", () => new GameObject("DemoStartup").AddComponent<DemoStartup>());
		SceneManager.RegisterScene("MainMenu", () => new GameObject("MainMenu").AddComponent<MainMenu>());
		SceneManager.RegisterScene("LevelSelector", () => {
			GameObject camera = new GameObject("SelectorCamera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0f, 10f, 0f); // in the hub's elevator: Level_118 stands at y = 10
			camera.AddComponent<Camera>();
			camera.AddComponent<Smaa.SMAA>();
			camera.AddComponent<SSAOPro>();
			GameObject root = new GameObject("LevelSelector");
			root.SetActive(false);
			Game game = root.AddComponent<Game>();
			game.autoLoadLevel = false;
			root.AddComponent<LevelSelector>().selectorCamera = camera;
			root.SetActive(true);
		});
		SceneManager.RegisterScene("Game", () => new GameObject("Game").AddComponent<Game>());
		SceneManager.RegisterScene("Speedrun", () => new GameObject("Game").AddComponent<Game>());
		SceneManager.RegisterScene("EndlessMode", () => new GameObject("Game").AddComponent<Game>());
		foreach (string strip in new string[] { "StripIntro", "StripOutro1", "StripOutro2" }) {
			SceneManager.RegisterScene(strip, buildStrip);
		}
		// The beat tool draws from its camera and mutes the game's music, so the game runs beside it.
		SceneManager.RegisterScene("AudioVisualEditor", () => {
			GameObject game = new GameObject("Game");
			game.SetActive(false);
			game.AddComponent<Game>().autoLoadLevel = false;
			game.SetActive(true);
			GameObject root = new GameObject("AudioVisualEditor");
			root.tag = "MainCamera";
			root.SetActive(false);
			root.AddComponent<Camera>();
			AudioVisualEditor editor = root.AddComponent<AudioVisualEditor>();
			editor.audioSource = root.AddComponent<AudioSource>();
			editor.LinesMaterial = new Material((Shader)null);
			root.SetActive(true);
		});
		SceneManager.RegisterScene("PropsDebug", () => new GameObject("PropsDebug").AddComponent<PropsDebug>());
		SceneManager.RegisterScene("CurveEditor", () => new GameObject("CurveEditor").AddComponent<CurveEditor>());
		SceneManager.RegisterScene("DEBUGPlatformSpawner", () => {
			DEBUGPlatformSpawner spawner = new GameObject("DEBUGPlatformSpawner").AddComponent<DEBUGPlatformSpawner>();
			spawner.SpawningPlatformPrefab = Resources.Load<GameObject>("Props/SpawningPlatformPrefab");
		});
		SceneManager.RegisterScene("LoadSap", () => new GameObject("LoadSap").AddComponent<LoadSap>());
	}

	/// <summary>
	/// A strip scene holds its camera, its music and its pages; the art, timing and sounds are not
	/// here, so the music is a blank clip and each page is blank with one slide.
	/// </summary>
	private static void buildStrip() {
		GameObject root = new GameObject("Strip");
		root.SetActive(false);
		root.AddComponent<Camera>();
		Strip strip = root.AddComponent<Strip>();
		strip.backgroundTrack = new AudioManager.Sound { clip = Resources.Load<AudioClip>("Audio/Sounds/Strip_backgroundTrack") };
		strip.pages = new Strip.Page[] { stripPage("Page1"), stripPage("Page2") };
		root.SetActive(true);
	}

	/// <summary>
	/// An empty page whose composition only lasts 3 s, counted in frames of 0.04 s.
	/// </summary>
	private static Strip.Page stripPage(string name) {
		GameObject page = new GameObject(name);
		page.AddComponent<AfterEffectAnimation>().composition = new AnimationAE { duration = 3, step = 0.04f };
		Strip.Slide slide = new Strip.Slide { beginFrame = 0, sounds = new Strip.SlideSound[0], oneLiners = new Strip.SlideOneLiner[0] };
		return new Strip.Page { root = page, slides = new Strip.Slide[] { slide } };
	}

	public static int Main(string[] args) {
		registerScenes();
		int first = 0;
		string scene = "DemoStartup";
		if (args.Length > 0 && !isStep(args[0])) {
			scene = args[0];
			first = 1;
		}
		SceneManager.LoadScene(scene);
		Engine.Frame(60);

		for (int i = first; i < args.Length && !Application.quitRequested; i++) {
			string step = args[i];
			string value = i + 1 < args.Length ? args[i + 1] : string.Empty;
			i++;
			switch (step) {
			case "click": ScriptedInput.Click(point(value)); Engine.Frame(2); break;
			case "move": ScriptedInput.MoveMouse(point(value)); Engine.Frame(1); break;
			case "key": ScriptedInput.Tap(key(value)); Engine.Frame(2); break;
			case "hold": ScriptedInput.Press(key(value)); Engine.Frame(1); break;
			case "release": ScriptedInput.Release(key(value)); Engine.Frame(1); break;
			case "frames": Engine.Frame(int.Parse(value, CultureInfo.InvariantCulture)); break;
			default: Console.Error.WriteLine("unknown step: " + step); return 2;
			}
		}
		if (!Application.quitRequested) {
			Engine.Frame(1);
		}

		Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		Console.Write(GUIRecord.Dump());
		if (Application.quitRequested) {
			Console.WriteLine("the game quit");
		}
		return 0;
	}

	private static bool isStep(string arg) {
		return arg == "click" || arg == "move" || arg == "key" || arg == "hold" || arg == "release" || arg == "frames";
	}

	private static Vector2 point(string value) {
		string[] parts = value.Split(',');
		return new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
	}

	private static KeyCode key(string value) {
		return (KeyCode)Enum.Parse(typeof(KeyCode), value, true);
	}
}
