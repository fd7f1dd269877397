using System;
using UnityEngine;

public static class UnityUtils {

	public static Rect moveRect(this Rect rect, float x, float y) {
		return new Rect(rect.x + x, rect.y + y, rect.width, rect.height);
	}

	/// <summary>
	/// "#rrggbb" for a rich text color tag.
	/// </summary>
	public static string ColorToHex(Color color) {
		return "#" + hexByte(color.r) + hexByte(color.g) + hexByte(color.b);
	}

	/// <summary>
	/// "#rrggbbaa" for a rich text color tag.
	/// </summary>
	public static string ColorAlphaToHex(Color color) {
		return ColorToHex(color) + hexByte(color.a);
	}

	private static string hexByte(float channel) {
		return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f).ToString("x2");
	}

	/// <summary>
	/// Compares the quality level in use with the one of the given name in QualitySettings.names.
	/// </summary>
	public static bool checkQualityLevelLessOrEqual(string qualityName) {
		return QualitySettings.GetQualityLevel() <= Array.IndexOf(QualitySettings.names, qualityName);
	}

	public static bool checkQualityLevelMoreOrEqual(string qualityName) {
		return QualitySettings.GetQualityLevel() >= Array.IndexOf(QualitySettings.names, qualityName);
	}

	/// <summary>
	/// Calls the method on every script in the scene, as BroadcastMessage from each root object does:
	/// inactive objects are left out, as they are in Unity.
	/// </summary>
	public static void BroadcastAll(string method, object arg) {
		foreach(GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
			if(gameObject.transform.parent == null) {
				gameObject.BroadcastMessage(method, arg, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
