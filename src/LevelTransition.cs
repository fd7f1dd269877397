/*
 * Times a full-screen level transition animation on unscaled time, using shared static state.
 * startIntro, startOutro and forceOpen set a direction and a timestamp, and draw, called during
 * GUI events, plays the matching animation on each repaint. Once an intro's duration has passed,
 * draw resets the state to NONE, but an outro keeps drawing until another call changes the
 * direction.
 */
using UnityEngine;

public static class LevelTransition
{
	private enum Transition
	{
		NONE,
		INTRO,
		OUTRO
	}

	private static Transition levelTransitionDirection;

	/// <summary>
	/// -1 means no transition is running; inProgress tests only this value.
	/// </summary>
	private static float levelTransitionTimestamp = -1f;

	/// <summary>
	/// While set, draw re-stamps the start time on each repaint until this frame is reached, so the
	/// intro's clock starts at the first repaint on or after the next frame.
	/// </summary>
	private static int startIntroSignalMinFrame = -1;

	public static void init()
	{
		LevelTransitionPsd.init();
		LevelTransitionPsdAnimation.init();
	}

	public static void draw()
	{
		if (Event.current.type != EventType.Repaint)
		{
			return;
		}
		RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
		if (startIntroSignalMinFrame != -1)
		{
			levelTransitionTimestamp = Time.unscaledTime;
			if (Time.frameCount >= startIntroSignalMinFrame)
			{
				startIntroSignalMinFrame = -1;
			}
		}
		float elapsed = Time.unscaledTime - levelTransitionTimestamp;
		int animationIndex = ((levelTransitionDirection == Transition.INTRO) ? 1 : 0);
		float duration = LevelTransitionPsdAnimation.duration(animationIndex);
		if (elapsed < duration || levelTransitionDirection == Transition.OUTRO)
		{
			LevelTransitionPsdAnimation.doFrame(animationIndex, elapsed, false);
			LevelTransitionPsdAnimation.animated_screenTop(0f, 50f, 1f, 1f, 1f, 1f);
			LevelTransitionPsdAnimation.animated_screenBottom(0f, 0f, 1f, 1f, 1f, 1f);
			LevelTransitionPsd.draw_topOverlay(0f, 0f, 1f, 1f, 1f, 1f);
			LevelTransitionPsd.draw_bottomOverlay(0f, 0f, 1f, 1f, 1f, 1f);
		}
		else
		{
			levelTransitionTimestamp = -1f;
			levelTransitionDirection = Transition.NONE;
		}
		RallerixUI.unstashMatrix();
	}

	public static void startIntro()
	{
		startIntroSignalMinFrame = Time.frameCount + 1;
		levelTransitionTimestamp = Time.unscaledTime;
		levelTransitionDirection = Transition.INTRO;
	}

	public static void startOutro(bool playSound = true)
	{
		levelTransitionTimestamp = Time.unscaledTime;
		levelTransitionDirection = Transition.OUTRO;
		if (playSound && !AudioManager.isPlaying2DSound(AudioManager.soundsUI.changeLevelAnimation))
		{
			AudioManager.play2DSound(AudioManager.soundsUI.changeLevelAnimation, loop: false);
		}
	}

	/// <summary>
	/// With the timestamp at -1, elapsed in the next draw is unscaledTime + 1, which normally
	/// exceeds the intro duration, so draw resets to NONE without drawing.
	/// </summary>
	public static void forceOpen()
	{
		levelTransitionTimestamp = -1f;
		levelTransitionDirection = Transition.INTRO;
	}

	public static bool transitionEnded()
	{
		int animationIndex = ((levelTransitionDirection == Transition.INTRO) ? 1 : 0);
		float duration = LevelTransitionPsdAnimation.duration(animationIndex);
		return Time.unscaledTime - levelTransitionTimestamp > duration;
	}

	public static bool inProgress()
	{
		return levelTransitionTimestamp != -1f;
	}
}
