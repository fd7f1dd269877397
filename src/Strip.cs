/*
 * Plays a comic-strip cutscene made of pages, each an AfterEffectAnimation divided into slides by
 * begin frames. Update fires each slide's sounds and one-liners once their frame passes and moves
 * to the next page when the animation ends. After the last page, or a one-second hold of the skip
 * button, finish loads a scene chosen from the active scene name and the static returnTo.
 * playedSounds and playedOneLiners are cleared on each page change, so cues are only remembered
 * within one page.
 */
using System;
using System.Linq;
using UnityEngine;
using Rewired;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Strip : MonoBehaviour {
	private const int DIRECTION_NONE = 0;
	private const int DIRECTION_FORWARD = 1;
	private const int DIRECTION_BACKWARD = -1;
	private const string TEXT_SKIP = "Hold [TAB] To Skip";
	private const float LONG_HOLD_TIME = 1f;
	public const int RETURN_TO_LEVEL_SELECTOR = 1;
	public const int RETURN_TO_MENU_BONUS = 2;

	public AudioManager.Sound backgroundTrack;
	public Font font;
	public Page[] pages;
	public int startingPageIndex;
	int pageIndex;
	/// <summary>
	/// Static, so it keeps its value across scene loads; with the default 0, finish stops audio but
	/// loads no scene.
	/// </summary>
	public static int returnTo = 0;
	/// <summary>
	/// Lookups use the structs' default field-by-field equality, so two entries with the same sound
	/// and startFrame count as one cue.
	/// </summary>
	List<SlideSound> playedSounds;
	List<SlideOneLiner> playedOneLiners;
	float skipHoldTime;
	int frameCount;

	[Serializable]
	public struct Page {
		public GameObject root;
		public Slide[] slides;
	}

	[Serializable]
	public struct Slide {
		public int beginFrame;
		public SlideSound[] sounds;
		public SlideOneLiner[] oneLiners;
	}

	[Serializable]
	public struct SlideSound {
		public AudioManager.Sound sound;
		public int startFrame;
	}

	[Serializable]
	public struct SlideOneLiner {
		public OneLiners.OneLiner oneLiner;
		public int startFrame;
	}

	// --- UNITY ---
	void Start () {
		RallerixUI.init ();
		StripPsd.init ();
		Time.timeScale = 1;
		Game.commonInit ();
		adjustCamera ();
		playedSounds = new List<SlideSound> ();
		playedOneLiners = new List<SlideOneLiner> ();
		AudioManager.playClean2DSound (backgroundTrack, false);
		pageIndex = startingPageIndex;

		for (var i = 0; i < pages.Length; i++) {
			pages[i].root.SetActive (i == startingPageIndex);
		}

		if (OneLiners.instance != null) {
			OneLiners.changeState (OneLiners.State.STRIP);
		}

		// Only the starting page is active here, so currentPageAnimation resolves to its
		// animation.
		currentPageAnimation.GoToAndPlay (0);
	}

	void Update () {
		adjustCamera ();

		// The post-increment makes this fire exactly once, on the fourth Update call.
		if (frameCount++ == 3) SimpleTransition.startIntro ();

		for (int i = 0; i < currentSlide.sounds.Length; i++) {
			SlideSound slideSound = currentSlide.sounds[i];

			// The strict comparison means a cue at startFrame 0 plays on frame 1, not frame 0.
			if (currentFrame > slideSound.startFrame && !wasSoundPlayed (slideSound)) {
				playedSounds.Add (slideSound);
				AudioManager.playClean2DSound (slideSound.sound, false);
			}
		}

		for (int i = 0; i < currentSlide.oneLiners.Length; i++) {
			SlideOneLiner slideOneLiner = currentSlide.oneLiners[i];

			if (currentFrame > slideOneLiner.startFrame && !wasOneLinerPlayed (slideOneLiner)) {
				playedOneLiners.Add (slideOneLiner);
				OneLiners.speak (slideOneLiner.oneLiner);
			}
		}

		// Reaching lastFrame moves to the next page, or calls finish after the last page.
		if (currentFrame >= currentPageAnimation.lastFrame) {
			switchPage (DIRECTION_FORWARD);
		}

		Player player = ReInput.players.GetPlayer (0);

		if (player.GetButton (RewiredActions.ShowScores)) {
			skipHoldTime += Time.deltaTime;
		} else {
			skipHoldTime = 0;
		}

		// finish runs on every Update while the button stays held, because skipHoldTime is only
		// reset on release.
		if (skipHoldTime > LONG_HOLD_TIME) {
			finish ();
		}
	}

	void OnGUI () {
		RallerixUI.recalculateMatrices();
		RallerixUI.initFont (font);

		if (Time.time > 3.1f) {
			RallerixUI.stashAndReplaceMatrix (RallerixUI.responsiveBottomLeft);
			// This pulses between 0.3 and 0.4; while the button is held, times 3 gives 0.9 to 1.2,
			// which is clamped to 1.
			float alpha = Mathf.Abs ((float)Math.Sin (Time.time)) * 0.1f + 0.3f;

			if (ReInput.players.GetPlayer (0).GetButton (RewiredActions.ShowScores)) {
				alpha = Mathf.Clamp01 (alpha * 3);
			}

			Color black = new Color (0, 0, 0, alpha);
			Color white = new Color (1, 1, 1, alpha);
			RallerixUI.label (StripPsd.skipText_area_rect, Strip.TEXT_SKIP, 24, TextAnchor.MiddleCenter, UnityUtils.ColorAlphaToHex (white), UnityUtils.ColorAlphaToHex (black));
			RallerixUI.unstashMatrix ();
		}

		OneLiners.drawSubtitles ();

		SimpleTransition.draw ();
	}

	// --- LOGIC ---
	void adjustCamera () {
		// This letterboxes or pillarboxes the camera to 16:9. A 4:3 window gives scaleHeight 0.75,
		// so the height is 0.75 and y is 0.125. A 21:9 window gives scaleHeight about 1.31, so the
		// width is about 0.76 and x is about 0.12.
		float targetAspect = 16f / 9f;
		float windowAspect = (float)Screen.width / Screen.height;
		float scaleHeight = windowAspect / targetAspect;
		Camera camera = GetComponent<Camera> ();

		if (scaleHeight < 1f) {
			Rect rect = camera.rect;
			rect.width = 1f;
			rect.height = scaleHeight;
			rect.x = 0;
			rect.y = (1f - scaleHeight) / 2f;
			
			camera.rect = rect;
		} else {
			float scaleWidth = 1f / scaleHeight;
			Rect rect = camera.rect;
			rect.width = scaleWidth;
			rect.height = 1f;
			rect.x = (1f - scaleWidth) / 2f;
			rect.y = 0;

			camera.rect = rect;
		}
	}

	void switchSlide (int direction) {
		int normalizedDirection = normalizeDirection (direction);

		if (normalizedDirection == DIRECTION_NONE) return;

		foreach (SlideSound sound in currentSlide.sounds) {
			playedSounds.Add (sound);
			AudioManager.stop2DSound (sound.sound);
		}

		foreach (SlideOneLiner oneLiner in currentSlide.oneLiners) {
			playedOneLiners.Add (oneLiner);
		}

		OneLiners.stopSpeaking ();
		int newSlideIndex = currentSlideIndex + normalizedDirection;

		if (newSlideIndex >= 0 && newSlideIndex < currentPage.slides.Length) {
			Slide slide = currentPage.slides[newSlideIndex];
			int beginFrame = slide.beginFrame;

			if (currentPageAnimation.isPlaying) {
				currentPageAnimation.GoToAndPlay (beginFrame);
			} else {
				currentPageAnimation.GoToAndStop (beginFrame);
			}
		} else {
			switchPage (newSlideIndex);
		}
	}

	void switchPage (int direction) {
		int normalizedDirection = normalizeDirection (direction);

		if (normalizedDirection == DIRECTION_NONE) return;

		// The clamp keeps page 0 when going backward from it, and goingBack stays false, so page 0
		// restarts from frame 0.
		int newPageIndex = Math.Max (0, pageIndex + normalizedDirection);

		if (newPageIndex < pages.Length) {
			bool wasPlaying = currentPageAnimation.isPlaying;
			bool goingBack = newPageIndex < pageIndex;

			pages[pageIndex].root.SetActive (false);
			pageIndex = newPageIndex;
			pages[pageIndex].root.SetActive (true);

			var beginFrame = 0;

			if (goingBack) {
				// Going back lands on the previous page's last slide rather than its start.
				beginFrame = currentPage.slides[currentPage.slides.Length - 1].beginFrame;
			}

			// The new page keeps the old page's play or stop state.
			if (wasPlaying) {
				currentPageAnimation.GoToAndPlay (beginFrame);
			} else {
				currentPageAnimation.GoToAndStop (beginFrame);
			}

			// Clearing lets the new page's cues fire; entries from the old page are no longer
			// needed.
			playedSounds.Clear ();
			playedOneLiners.Clear ();
		} else {
			finish ();
		}
	}

	void finish () {
		AudioManager.stop2DSound (backgroundTrack);

		// currentSlide is read before any scene change, so only the sounds of the slide showing
		// now are stopped.
		for (int i = 0; i < currentSlide.sounds.Length; i++) {
			SlideSound slideSound = currentSlide.sounds[i];
			AudioManager.stop2DSound (slideSound.sound);
		}

		OneLiners.stopSpeaking ();

		// Condiciones de salida - Returns consistentes
		
		// Scene: StripIntro
		if (SceneManager.GetActiveScene ().name == "StripIntro") {
			if (returnTo == RETURN_TO_LEVEL_SELECTOR) {
				SceneManager.LoadScene ("LevelSelector");
			}
			
			if (returnTo == RETURN_TO_MENU_BONUS) {
				SceneManager.LoadScene ("MainMenu");
			}
		}
		
		// Scene: StripOutro1
		else if (SceneManager.GetActiveScene ().name == "StripOutro1") {
			if (returnTo == RETURN_TO_LEVEL_SELECTOR) {
				GameManager.wakeUpState = GameManager.GameplayState.FINISH_LEVEL;
				// The level number is written before loading Game with the FINISH_LEVEL wake-up
				// state.
				Accounts.current.lastLevel = 136;
				SceneManager.LoadScene ("Game");
			}
			
			else if (returnTo == RETURN_TO_MENU_BONUS) {
				SceneManager.LoadScene ("MainMenu");
			}
		}
		
		// Scene: StripOutro2
		else if (SceneManager.GetActiveScene ().name == "StripOutro2") {
			if (returnTo == RETURN_TO_LEVEL_SELECTOR) {
				GameManager.wakeUpState = GameManager.GameplayState.FINISH_LEVEL;
				Accounts.current.lastLevel = 137;
				SceneManager.LoadScene ("Game");
			}
			
			else if (returnTo == RETURN_TO_MENU_BONUS) {
				SceneManager.LoadScene ("MainMenu");
			}
		}
	}

	/// <summary>
	/// Any positive value becomes 1 and any negative value becomes -1.
	/// </summary>
	int normalizeDirection (int direction) {
		if (direction > 0) return DIRECTION_FORWARD;

		if (direction < 0) return DIRECTION_BACKWARD;

		return DIRECTION_NONE;
	}

	bool wasSoundPlayed (SlideSound sound) {
		return playedSounds.IndexOf (sound) != -1;
	}

	bool wasOneLinerPlayed (SlideOneLiner oneLiner) {
		return playedOneLiners.IndexOf (oneLiner) != -1;
	}

	Page currentPage { get { return pages[pageIndex]; } }
	/// <summary>
	/// This calls GetComponent on every access, and currentFrame and currentSlideIndex read through
	/// it.
	/// </summary>
	AfterEffectAnimation currentPageAnimation { get { return currentPage.root.GetComponent<AfterEffectAnimation>(); } }
	int currentFrame { get { return currentPageAnimation.currentFrame; } }

	/// <summary>
	/// This scans from the last slide back to the first slide whose beginFrame is at or before
	/// currentFrame. For example, with slides beginning at 0, 120 and 300, frame 150 gives index 1.
	/// </summary>
	int currentSlideIndex {
		get {
			int slideIndex = currentPage.slides.Length - 1;

			for (; slideIndex >= 0; slideIndex--) {
				Slide slide = currentPage.slides[slideIndex];

				if (currentFrame >= slide.beginFrame) break;
			}

			return slideIndex;
		}
	}

	/// <summary>
	/// currentSlideIndex is -1 when the frame is before the first slide's beginFrame, so the first
	/// slide's beginFrame must not exceed the earliest frame reached.
	/// </summary>
	Slide currentSlide { get { return currentPage.slides[currentSlideIndex]; } }
}
