using UnityEngine;

/// <summary>
/// The moving layers of the level transition wipe on a 1920x1080 screen: two halves that close over
/// the screen (animation 0, the outro) and open again (animation 1, the intro). doFrame sets the
/// pose for a time; the animated_ methods draw the layers at that pose. Call init() before drawing.
/// </summary>
public class LevelTransitionPsdAnimation
{
	public static Texture screenTop;
	public static Texture screenBottom;

	private static bool inited = false;

	// screenTop: the upper half, 50 px taller than half the screen so that it covers the seam
	public static float screenTop_x = 0f;
	public static float screenTop_y = -50f;
	public static float screenTop_width = 1920f;
	public static float screenTop_height = 590f;

	// screenBottom: the lower half
	public static float screenBottom_x = 0f;
	public static float screenBottom_y = 540f;
	public static float screenBottom_width = 1920f;
	public static float screenBottom_height = 540f;

	// Keyframes of each animation: times in seconds and the y of each half at those times. Open,
	// the halves sit just off the screen; closed, they meet in the middle.
	private static float[][] keyTimes = {
		new float[] { 0f, 0.5f },
		new float[] { 0f, 0.5f }
	};
	private static float[][] screenTop_keysY = {
		new float[] { -640f, -50f },
		new float[] { -50f, -640f }
	};
	private static float[][] screenBottom_keysY = {
		new float[] { 1080f, 540f },
		new float[] { 540f, 1080f }
	};

	/// <summary>
	/// Runs only once. The flag is set first, so a failed load is not retried on a later call.
	/// </summary>
	public static void init()
	{
		if (inited) return;
		inited = true;

		screenTop = Resources.Load<Texture>("LevelTransitionPsd/screenTop");
		screenBottom = Resources.Load<Texture>("LevelTransitionPsd/screenBottom");
	}

	/// <summary>
	/// Length in seconds of the animation: the time of its last keyframe.
	/// </summary>
	public static float duration(int animation)
	{
		float[] times = keyTimes[animation];
		return times[times.Length - 1];
	}

	/// <summary>
	/// Sets the pose of the layers at the given time of the animation. Past the end the last pose
	/// is held, or the animation starts over when loop is set.
	/// </summary>
	public static void doFrame(int animation, float time, bool loop)
	{
		float length = duration(animation);
		if (loop && length > 0f)
		{
			time = Mathf.Repeat(time, length);
		}

		screenTop_y = sample(keyTimes[animation], screenTop_keysY[animation], time);
		screenBottom_y = sample(keyTimes[animation], screenBottom_keysY[animation], time);
	}

	/// <summary>
	/// Eased value between the two keyframes around the time; before the first or after the last
	/// keyframe, that keyframe's value.
	/// </summary>
	private static float sample(float[] times, float[] values, float time)
	{
		if (time <= times[0])
		{
			return values[0];
		}

		for (int i = 1; i < times.Length; i++)
		{
			if (time < times[i])
			{
				float t = (time - times[i - 1]) / (times[i] - times[i - 1]);
				t = t * t * (3f - 2f * t);
				return Mathf.Lerp(values[i - 1], values[i], t);
			}
		}

		return values[values.Length - 1];
	}

	public static void animated_screenTop(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);

		GUI.DrawTexture(new Rect(screenTop_x+offsetX, screenTop_y+offsetY, screenTop_width, screenTop_height), screenTop);

		GUI.color = originalGuiColor;
	}

	public static void animated_screenBottom(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);

		GUI.DrawTexture(new Rect(screenBottom_x+offsetX, screenBottom_y+offsetY, screenBottom_width, screenBottom_height), screenBottom);

		GUI.color = originalGuiColor;
	}
}
