using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Starts the game as the player does and reads its screen. start() is a new start of the program:
/// the engine, the game's static state and the input maps go back to how a fresh process has them,
/// and the save folder is a new temporary one unless a folder from an earlier start is given.
/// </summary>
static class TestGame {
	private static readonly string initialDataPath = Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
	private static readonly List<KeyValuePair<FieldInfo, object>> initialStatics = snapshot();

	/// <summary>
	/// Takes the snapshot when the tests are loaded, before any test runs the game.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void takeSnapshot() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TestGame).TypeHandle);
	}

	/// <summary>
	/// The value of every static field of the game at the first use, as a fresh process has it.
	/// Arrays are copied, so filling them later does not change the snapshot.
	/// </summary>
	private static List<KeyValuePair<FieldInfo, object>> snapshot() {
		List<KeyValuePair<FieldInfo, object>> values = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type type in typeof(Game).Assembly.GetTypes()) {
			if (type.IsGenericTypeDefinition) {
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (field.IsLiteral || field.IsInitOnly) {
					continue;
				}
				object value = field.GetValue(null);
				values.Add(new KeyValuePair<FieldInfo, object>(field, value is Array ? ((Array)value).Clone() : value));
			}
		}
		return values;
	}

	public static string start(string dataPath = null) {
		Engine.Reset();
		Engine.frameDeltaTime = 1f / 60f;
		ScriptedInput.Clear();
		dataPath = dataPath ?? Directory.CreateTempSubdirectory("game").FullName;
		foreach (KeyValuePair<FieldInfo, object> entry in initialStatics) {
			object value = entry.Value;
			// A path built from the save folder (GameSettings' file) names this start's folder, as in a new process.
			string text = value as string;
			if (text != null && text.StartsWith(initialDataPath)) {
				value = dataPath + text.Substring(initialDataPath.Length);
			}
			entry.Key.SetValue(null, value is Array ? ((Array)value).Clone() : value);
		}
		Player player = ReInput.players.GetPlayer(0);
		player.controllers.maps.LoadDefaultMaps(ControllerType.Keyboard);
		player.controllers.maps.LoadDefaultMaps(ControllerType.Mouse);
		Application.persistentDataPath = dataPath;
		Program.registerScenes();
		return Application.persistentDataPath;
	}

	/// <summary>
	/// Loads a scene of the player and runs it for the given frames.
	/// </summary>
	public static void scene(string name, int frames = 60) {
		SceneManager.LoadScene(name);
		Engine.Frame(frames);
	}

	/// <summary>
	/// The last label or button with this text that the last frame drew, or null.
	/// </summary>
	public static GUIRecord.Item find(string text) {
		return GUIRecord.items.FindLast(item => item.text == text);
	}

	public static bool drawn(string text) {
		return find(text) != null;
	}

	public static bool drawnTexture(string name) {
		return GUIRecord.items.Exists(item => item.kind == "texture" && item.texture == name);
	}

	/// <summary>
	/// Clicks the middle of what the last frame drew with this text and runs the click's frames.
	/// </summary>
	public static void click(string text, int frames = 2) {
		GUIRecord.Item item = find(text);
		Assert.True(item != null, "not on screen: " + text);
		ScriptedInput.Click(item.rect.center);
		Engine.Frame(frames);
	}

	/// <summary>
	/// Clicks a part of a widget: the part's rect is relative to the widget's place on the screen.
	/// </summary>
	public static void press(Rect widget, Rect part) {
		ScriptedInput.Click(widget.min + part.center);
		Engine.Frame(2);
	}

	public static void key(KeyCode key, int frames = 2) {
		ScriptedInput.Tap(key);
		Engine.Frame(frames);
	}
}
