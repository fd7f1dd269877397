/*
 * A MonoBehaviour that loads an mp3 from Resources/Audio/Soundtracks and draws its waveform twice
 * with GL lines: once for the whole song and once for a zoomed window of 4% of it. Through it the
 * user places, removes and steps through timed events of type 1 or 2, which are saved with
 * BinaryFormatter. Mouse clicks, keys and IMGUI buttons move two selector x positions.
 * songSelectLineX sets the centre of the zoom window, and zoomSelectLineX picks a sample inside
 * that window, which getSelectedZoomSample turns into the playback position and the event time.
 * The zoom bounds are recomputed from songSelectLineX by calculateZoomBorderSamples on every
 * render, so input handled in Update uses the bounds from the previous frame.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AudioVisualEditor : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the latest instance, giving other code static access to it.
	/// </summary>
	public static AudioVisualEditor shared;

	/// <summary>
	/// Replaced in Awake by the AudioSource on the same GameObject.
	/// </summary>
	public AudioSource audioSource;
	/// <summary>
	/// Base material: Start clones it into the yellow selector, green played-part and red/blue
	/// event materials, and unplayed waveform columns draw with it directly.
	/// </summary>
	public Material LinesMaterial;
    private Material selectedLinesMaterial;
	private Material playedSongMaterial;
	private Material event1Material;
	private Material event2Material;

	/// <summary>
	/// Refreshed from audioSource.time at the start of every Update.
	/// </summary>
	public float lastFrameAudioSourceTime = 0.0f;
    /// <summary>
    /// One value per sample frame of the loaded clip, so its indices line up with
    /// audioSource.timeSamples. Both waveforms and every fraction-to-sample conversion use its
    /// length.
    /// </summary>
    private float[] songSamples;

	private AudioClip audioClip;
	/// <summary>
	/// Camera width minus 100 px. It is the width of both rects and the pixel count each waveform
	/// is spread over.
	/// </summary>
	private int rectWidth;

    private float topMargin;
    private Rect songRect;
    private Rect zoomRect;

    /// <summary>
    /// Screen x of the selector bracket in songRect. The rects start at x = 60, so 60 means the
    /// song start.
    /// </summary>
    private float songSelectLineX;
	private float zoomSelectLineX;

	/// <summary>
	/// Sample bounds of the zoom window, rewritten by calculateZoomBorderSamples.
	/// </summary>
	private int zoomLeftSampleIndex;
	private int zoomRightSampleIndex;

	/// <summary>
	/// Overwritten each Update with the index of the last event reached by playback.
	/// </summary>
	private int currentEventIndex;
	private float currentEventTime;

	/// <summary>
	/// Set inside displayWaveform for a single column and cleared once that column is drawn.
	/// </summary>
	private bool focusEventSong = false;
	/// <summary>
	/// Pixel range of ±5 px around the mouse while it hovers songRect; event columns inside it are
	/// drawn three pixels wide.
	/// </summary>
	private float focusedEventOnSongXMin;
	private float focusedEventOnSongXMax;
	//EventTimeTest
	private bool eventTestMode = false;
	/// <summary>
	/// Sample range looped by the test playback that doTest starts.
	/// </summary>
	private int eventTestLeftSampleIndex;
	private int eventTestRightSampleIndex;

	private void Awake() {
		shared = this;
		audioSource = GetComponent<AudioSource>();
	}

	private void Start () {
		// Flips the game's music mute. The matching call in OnDisable flips it back, so the two
		// calls must stay paired.
		toggleGameAudio();

		songSelectLineX = 60f;
		zoomSelectLineX = 60f;
		topMargin = 100f;

        selectedLinesMaterial = new Material(LinesMaterial);
        selectedLinesMaterial.color = Color.yellow;
        playedSongMaterial = new Material(LinesMaterial);
        playedSongMaterial.color = Color.green;
		event1Material = new Material(LinesMaterial);
		event1Material.color = Color.red;
		event2Material = new Material(LinesMaterial);
		event2Material.color = Color.blue;

		// Picks the first .mp3 in the folder. Its name, without extension, goes to
		// configurateAudio, which loads it through Resources.
		var filesInFolder = Directory.GetFiles(Application.dataPath + "/Resources/Audio/Soundtracks");
		var firstSong = System.IO.Path.GetFileNameWithoutExtension(filesInFolder.Where(x => x.EndsWith(".mp3")).FirstOrDefault());

		configurateAudio(firstSong);

		// Both rects sit at x = 60 and share this width. Their y positions must match the
		// constants used for the selector lines in OnPostRender.
		rectWidth = Camera.main.pixelWidth - 100;
		songRect = new Rect(60f, topMargin - 50f, rectWidth, 100f);
		zoomRect = new Rect(60f, 200f + topMargin, rectWidth, 100f);
	}

	private void Update () {
		lastFrameAudioSourceTime = audioSource.time;

		if(songRect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 10f)))	{
			focusedEventOnSongXMin = Input.mousePosition.x - 5;
			focusedEventOnSongXMax = Input.mousePosition.x + 5;
		}
		if (Input.GetMouseButton(0)) {
			Vector3 rawMousePos = Input.mousePosition;
			rawMousePos.z = 10;          //poljiena udaljenost od ravnine.
			Vector3 mousePos = new Vector3(rawMousePos.x, Screen.height - rawMousePos.y, 10f); //orijentacija je drugacija u x,y od GUI u odnosu na Input.
			// A click in the overview moves the zoom window centre. The new playback sample still
			// comes from zoomSelectLineX, inside zoom bounds computed at the last render.
			if(songRect.Contains(mousePos)) {
				songSelectLineX = mousePos.x;
				int newTime = getSelectedZoomSample();
				audioSource.timeSamples = newTime;
				audioSource.Pause();
				eventTestMode = false;				
			} 
			// A click in the zoom rect picks a sample within the zoom window. Both kinds of click
			// pause playback and leave test-loop mode.
			if(zoomRect.Contains(mousePos)) {
                zoomSelectLineX = mousePos.x;
                int newTime = getSelectedZoomSample();
                audioSource.timeSamples = newTime;
				audioSource.Pause();
				eventTestMode = false;
			}
		}

		currentEventIndex = getIndexOfLastPlayedEvent();
		// With no events, the index is 0 and the shown time is 0.
		currentEventTime = AudioVisualisations.currentEvents.songEvents.Count == 0 ? 0f : AudioVisualisations.currentEvents.songEvents[currentEventIndex].Time;

		//EventTimeTest
		if(eventTestMode && audioSource.timeSamples >= eventTestRightSampleIndex)	{
			audioSource.timeSamples = eventTestLeftSampleIndex;
		}

		preformKeyboardShortcuts();

		//move sound visualisator if it's playing.
		if(zoomRightSampleIndex < audioSource.timeSamples && audioSource.isPlaying)	{
			songSelectLineX += 40f;
		}
	}

	private void OnDisable() {
		toggleGameAudio();
	}

	/// <summary>
	/// Space toggles pause, and held A or D nudges the zoom selector 2.5 px per frame and seeks to
	/// it. LeftShift seeks to it, R removes the event under it, and 1 or 2 adds, or toggles off, an
	/// event there.
	/// </summary>
	private void preformKeyboardShortcuts() {
		if (Input.GetKeyDown(KeyCode.Space)) {
			if(audioSource.isPlaying) {
				audioSource.Pause();
			} else {
				audioSource.UnPause();
			}	
		}

		// The limits 50 and zoomRect.width + 50 let the selector go 10 px left of the rect's start
		// at x = 60, which gives a slightly negative percentage.
		if(Input.GetKey(KeyCode.A)) {
			zoomSelectLineX = checkLeftBorder(zoomSelectLineX, 2.5f, 50f);
			audioSource.timeSamples = getSelectedZoomSample();
		}
		if (Input.GetKey(KeyCode.D))	{
			zoomSelectLineX = checkRightBorder(zoomSelectLineX, 2.5f, zoomRect.width + 50f);
			audioSource.timeSamples = getSelectedZoomSample();
		}

		//LeftShift for autoposition
		if(Input.GetKeyDown(KeyCode.LeftShift)) {
			audioSource.timeSamples = getSelectedZoomSample();
		}

		if(Input.GetKeyDown(KeyCode.R)) {
		 	removeSongEvent();
		}
		if(Input.GetKeyDown(KeyCode.Alpha1)) {
		 	addSongEvent(1);
		}
		if(Input.GetKeyDown(KeyCode.Alpha2)) {
		 	addSongEvent(2);
		}
	}

	private void configurateAudio(string songName) {
		// Loads by resource path, so songName is the file name without extension.
		AudioClip song = (AudioClip) Resources.Load("Audio/Soundtracks/" + songName);
		audioClip = Instantiate(song);
		// Instantiate names the copy with a trailing "(Clone)"; cutting seven characters restores
		// the resource name.
		audioClip.name = audioClip.name.Substring(0, audioClip.name.Length - 7);
		audioClip.LoadAudioData();

		// get the sample data in floats, covering all the channels in the file
		//dakle, za svakog kanala dobijemo mnogo sampleova. Zato nam je potrebno song.sample * song.channel da se dobije ukupan broj sampleova.
		//jer ga inace podcjenimo.
		float[] wholeSongSamples = new float[audioClip.samples * audioClip.channels];
		audioClip.GetData(wholeSongSamples, 0);

		songSamples = new float[audioClip.samples];
		// Keeping even indices takes the first channel of interleaved stereo data, so a
		// two-channel clip yields audioClip.samples values.
		songSamples = wholeSongSamples.Where((x, index) => index % 2 == 0)  //pickaj svaki drugi sample jer su sadrzani u dva kanala
                                 			 .ToArray();		//Array fixa problem sa swapanjem pjesama.

		// Play followed by Pause leaves the source paused at 0, so later UnPause calls can start
		// it.
		audioSource.time = 0f;
		audioSource.clip = audioClip;
		audioSource.Play();
		audioSource.Pause();

		// Switches the shared event list to this song, creating an empty one if the song has none.
		AudioVisualisations.setSong(songName);
	}

	//ovisi o currentlyPlayedSongu
	private void addSongEvent(int songEventType) {
		// An existing event within 0.05 s makes this a toggle: the nearby event is removed instead
		// of a second one being added.
		if(hasEventsNearSample(getSelectedZoomSample())) {
			removeSongEvent();			//ovo je toggle funkcija, ne moze izabrati dvostruki event u blizini.
			return;
		}

		AudioVisualEvent newEvent = new AudioVisualEvent(songEventType, getSelectedZoomSeconds());
		AudioVisualisations.addEvent(newEvent);
		AudioVisualisations.currentEvents.songEvents.Sort();
		// Every add or remove rewrites the whole events file.
		serializeAudioEvents();
	}

	private void removeSongEvent() {
		int pointedSample = getSelectedZoomSample();
		if(hasEventsNearSample(pointedSample))
		{
			// getEvent returns the first event within 0.05 s of the selected time; the check above
			// ensures one exists.
			var eventToRemove = getEvent(getSelectedZoomSeconds());
			Debug.Log("Removing event: " + eventToRemove.Time + " > " + eventToRemove.EventType);
			AudioVisualisations.currentEvents.songEvents.Remove(eventToRemove);
			serializeAudioEvents();
		}
	}

	private void serializeAudioEvents() {
		var filePath = Application.dataPath + "/Resources/Audio/Soundtracks/AudioEventsData.bytes";
		using (FileStream fs = File.Create(filePath)) {
			BinaryFormatter bf = new BinaryFormatter();
			// Saves allEvents, which holds every song's list and not only currentEvents.
			bf.Serialize(fs, AudioVisualisations.allEvents);
		}
		Debug.Log("Finished serializing events");

	}

	/// <summary>
	/// Loads each mp3 in turn through configurateAudio, which also changes the playing clip and the
	/// current events. Each song is stored with its name, its length and 14400 averaged values.
	/// </summary>
	private void serializeAllSamples() {
		var dataPath = Application.dataPath + "/Resources/Audio/Soundtracks";
		var filesInPath = Directory.GetFiles(dataPath);
		var songs = filesInPath.Where(x => x.EndsWith(".mp3")).ToArray();
		List<AudioVisualSample> samples = new List<AudioVisualSample>();
		for (int i = 0; i < songs.Length; i++) {
			var songName = System.IO.Path.GetFileName(songs[i]);
			songName = songName.Substring(0, songName.Length - 4);
			configurateAudio(songName);

			float[] processedSamples = getProcessedSamples();

			samples.Add(new AudioVisualSample(audioClip.name, audioClip.length, processedSamples));
		}

		var filePath = Application.dataPath + "/Resources/Audio/Soundtracks/AudioSamplesData.bytes";
		using (FileStream fs = File.Create(filePath)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(fs, samples);
		}
		Debug.Log("Finished serializing audio samples");
	}

	private float[] getProcessedSamples() {
		// For example, 2,646,000 samples give a step of 183, so each bucket averages 183 samples.
		// A clip shorter than 14400 samples gives step 0 and an all-zero array.
		int newLength = 14400;

		int step = songSamples.Length / Mathf.FloorToInt(newLength);
		float[] retVal = new float[newLength];

		int newArrayIndex = 0;
		float acculumatedSample = 0f;
		int iterationNumber = 0;
		// Each of the 14400 buckets sums step samples; the song's last few samples, fewer than
		// 14400, fill no bucket and are left out.
		for (int sampleIndex = 0; sampleIndex < step * newLength; sampleIndex++) {
			acculumatedSample += Mathf.Abs(songSamples[sampleIndex]);
			iterationNumber++;
			if(iterationNumber == step) {
				// Mean absolute amplitude of the bucket.
				retVal[newArrayIndex] = (acculumatedSample / (float)iterationNumber);
				iterationNumber = 0;
				acculumatedSample = 0f;
				newArrayIndex++;
			}
		}
		return retVal;
	}

	private void toggleGameAudio() {
		// Writes the flipped flag into game settings too, so the two stay equal.
		AudioManager.muteMusic = !AudioManager.muteMusic;
		GameSettings.settings.muteMusic = AudioManager.muteMusic;
	}

	/// <summary>
	/// Moves position right by offset and clamps it at maximum. For example, 1865 + 2.5 with
	/// maximum 1870 gives 1867.5, while 1869 + 2.5 gives 1870.
	/// </summary>
	private float checkRightBorder(float position, float offset, float maximum) {
		position += offset;
		if (position >= maximum) {
			position = maximum;
		}
		return position;
	}

	/// <summary>
	/// Moves position left by offset and clamps it at minimum. doTest also uses it on sample
	/// indices: 20000 − 30000 with minimum 0 gives 0.
	/// </summary>
	private float checkLeftBorder(float position, float offset, float minimum) {
		position -= offset;
		if (position <= minimum) {
			position = minimum;
		}
		return position;
	}

	//poziv metode getEvent slicne vrijednosti eventima kao i operacija addSongEvent,
	//koja manipulira s istim vremenima koja se nalaze u listi.
	//problem je sto se one razlikuju u FLOATU.(egzaktna je provjera neuspjesna) 
	private AudioVisualEvent getEvent(float time) {
		// Uses a tolerance of ±0.05 s, the same as hasEventsNearSample. With no match,
		// FirstOrDefault returns the struct default: type 0 at time 0.
		var foundEvent = AudioVisualisations.currentEvents.songEvents.FirstOrDefault(item => (time >= item.Time - 0.05f && time <= item.Time + 0.05f));
		return foundEvent;
	}

	private float getPercentageInSong() {
		// Computes (x − 60) / width; with width 1820, x = 970 gives 0.5.
		float positionInRect = songSelectLineX - 60f;
		return positionInRect / songRect.width;
	}

	private float getPercentageInZoom() {
		float positionInRect = zoomSelectLineX - 60f;
		return positionInRect / zoomRect.width;
	}

	private int getSelectedZoomSample() {
		// Maps linearly into the zoom window: bounds 100000 to 200000 at 25% give 125000.
		var zoomSize = ((zoomRightSampleIndex - zoomLeftSampleIndex) * getPercentageInZoom());
		return zoomLeftSampleIndex + (int)zoomSize;
	}

	private float getSelectedZoomSeconds() {
		var sample = getSelectedZoomSample();
		// Divides the sample index by the sample rate: 132300 at 44100 Hz is 3.0 s.
		float retVal = (float)sample / (float)audioClip.frequency;
		return retVal;
	}

	private bool hasEventsNearSample(int sampleIndex) {
		return hasEventsNearSeconds((float)sampleIndex / (float)audioClip.frequency, 0.05f );
	}

	/// <summary>
	/// The test is inclusive on both ends, and the scan is linear over all events of the current
	/// song.
	/// </summary>
	private bool hasEventsNearSeconds(float time, float offset) {
		for (int i = 0; i < AudioVisualisations.currentEvents.songEvents.Count; i++) {
			var item = AudioVisualisations.currentEvents.songEvents[i];
			if(time >= item.Time - offset && time <= item.Time + offset) {
				return true;
			}
		}
		return false;
	}

	private int getIndexOfLastPlayedEvent() {
		if(AudioVisualisations.currentEvents.songEvents.Count == 0) {
			return 0;
		}

		// Returning early here also keeps Last below from throwing: once time is at or past the
		// first event, that event meets the condition.
		if(audioSource.time < AudioVisualisations.currentEvents.songEvents[0].Time)	{
			return 0;
		}

		// Looks 0.1 s ahead, so an event just about to play counts as reached. IndexOf compares
		// struct values, so of two identical events the first index is returned.
		var lastPlayedEvent = AudioVisualisations.currentEvents.songEvents.Last(x => x.Time < audioSource.time + 0.1f);	//dalje su duplikati i triplikati(radi sigurnosti)
		return AudioVisualisations.currentEvents.songEvents.IndexOf(lastPlayedEvent);
	}

	private void OnGUI() {
		RallerixUI.recalculateMatrices();

		GUI.Box(songRect, string.Empty);
        GUI.Box(zoomRect, string.Empty);
		GUI.Box(new Rect(400f, topMargin - 95f, 300f, 45f), audioClip.name);

		if(GUI.Button(new Rect(100, topMargin + 70, 150, 60), "Play\nPause")) {
			if(audioSource.isPlaying) {
				audioSource.Pause();
			} else {
				audioSource.UnPause();
			}
		}

		// Seeks to the zoom selector and resumes playback.
		if(GUI.Button(new Rect(300, topMargin + 70, 150, 60), "Play from\nselected zoom")) {
			audioSource.timeSamples = getSelectedZoomSample();
			if(!audioSource.isPlaying) {
				audioSource.UnPause();
			}
		}
		
		if(GUI.Button(new Rect(500, topMargin + 70, 150, 60), "Test")) {
			testFree();
		}

		GUI.backgroundColor = Color.red;
		if(GUI.Button(new Rect(700, topMargin + 70, 150, 60), "Remove\nEvent")) {
			removeSongEvent();
		}

		GUI.backgroundColor = Color.green;
		if(GUI.Button(new Rect(900, topMargin + 70, 150, 60), "Serialize\nall samples")) {
			serializeAllSamples();
		}
		GUI.backgroundColor = Color.white;

		GUI.Box(new Rect(100f, 155f + topMargin, 200f, 45f), "Song selector seconds\n" + getSelectedZoomSeconds());
		GUI.Box(new Rect(350, 155f + topMargin, 150f, 45f), "Song seconds\n" + Math.Round(audioSource.time, 3) + "/" + Math.Round(audioClip.length, 3));
		displayEventControls();
		// The song list rereads the folder on every OnGUI call.
		displaySongList();

	}

	/// <summary>
	/// Navigation buttons only move the selectors and playback. Update then recomputes
	/// currentEventIndex from the new position, so the index shown follows the playhead.
	/// </summary>
	private void displayEventControls()	{
		if(GUI.Button(new Rect(100, 300f + topMargin, 100f, 50f), "Add 1")) {
			addSongEvent(1);
		}
		if(GUI.Button(new Rect(250, 300f + topMargin, 100f, 50f), "Add 2")) {
			addSongEvent(2);
		}

		if(GUI.Button(new Rect(100f, 375f + topMargin, 150f, 50f), "First event")) {
			currentEventIndex = 0;
			if(AudioVisualisations.currentEvents.songEvents.Count == 0) {
				currentEventIndex = 0;
				return;
			}
			setSelectorsToCurrentIndex();
		}
		// Clamped at 0; at the first event this returns without moving.
		if(GUI.Button(new Rect(275, 375f + topMargin, 150f, 50f), "Previous event")) {
			currentEventIndex--;
			if(currentEventIndex < 0) {
				currentEventIndex = 0;
				return;
			}
			setSelectorsToCurrentIndex();
		}
		if(GUI.Button(new Rect(450, 375f + topMargin, 150f, 50f), "Next event")) {
			currentEventIndex++;
			// Past the end, the index is clamped to the last event and nothing moves.
			if(AudioVisualisations.currentEvents.songEvents.Count <= currentEventIndex) {
				currentEventIndex = AudioVisualisations.currentEvents.songEvents.Count - 1;
				return;
			}
			setSelectorsToCurrentIndex();
		}
		if(GUI.Button(new Rect(625, 375f + topMargin, 150f, 50f), "Last event")) {
			currentEventIndex = AudioVisualisations.currentEvents.songEvents.Count - 1;
			if(AudioVisualisations.currentEvents.songEvents.Count == 0) {
				currentEventIndex = 0;
				return;
			}
			setSelectorsToCurrentIndex();
		}

		GUI.Box(new Rect(100f, 450f + topMargin, 200f, 50f), "Played event index\n" + (currentEventIndex + 1));
		GUI.Box(new Rect(350f, 450f + topMargin, 200f, 50f), "Played event seconds\n" + currentEventTime);
	}

	/// <summary>
	/// Places both selectors on the event at currentEventIndex and seeks there.
	/// </summary>
	private void setSelectorsToCurrentIndex() {
		if(AudioVisualisations.currentEvents.songEvents.Count == 0) {
			return;
		}

		var currentEvent = AudioVisualisations.currentEvents.songEvents[currentEventIndex];
		// Converts event seconds to a sample, then to a fraction of the song. At 44100 Hz, 30 s is
		// sample 1,323,000, half of a 2,646,000-sample song, so the selector lands at width/2 +
		// 60.
		float sampleFreq = currentEvent.Time * audioClip.frequency;
		float newPosInPercentage = sampleFreq/songSamples.Length;
		float newX = songRect.width * newPosInPercentage;
		songSelectLineX = newX + 60;	//RectOffset!!! :D

		// Must run after songSelectLineX changes, because the zoom window is centred on it and the
		// zoom x below is measured within those new bounds.
		calculateZoomBorderSamples();
		float zoomSampleFreq = currentEvent.Time * audioClip.frequency;
		float newPosInPercentageForZoom = (zoomSampleFreq - zoomLeftSampleIndex) / (zoomRightSampleIndex - zoomLeftSampleIndex);
		float newXForZoom = zoomRect.width * newPosInPercentageForZoom;
		zoomSelectLineX = newXForZoom + 60f;	//RectOffset!!! :D

		audioSource.timeSamples = getSelectedZoomSample();
	}

	private void displaySongList()	{
		var dataPath = Application.dataPath + "/Resources/Audio/Soundtracks";
		var filesInPath = Directory.GetFiles(dataPath);
		var songs = filesInPath.Where(x => x.EndsWith(".mp3")).ToArray();
		int currentCol = 0;
		int currentX = 0;
		int currentY = 0;
		for (int i = 0; i < songs.Length; i++) {
			// The display name drops the first 11 characters of the file name and its 4-character
			// extension.
			var songName = System.IO.Path.GetFileName(songs[i]).Substring(11);	//ukloni "AudioClip - "
			songName = songName.Remove(songName.Length - 4);	//ukloni ".mp3"

            // Buttons fill columns of five from the right screen edge, each further column 200 px
            // to the left.
            var buttonRect = new Rect(Camera.main.pixelWidth - 200 - currentCol * 200, 325 + currentY * 50 + topMargin, 200, 50);
			if(GUI.Button(buttonRect, new GUIContent(songName))) {
				// Loading uses the full file name minus ".mp3", which matches the Resources path.
				var newSongName = System.IO.Path.GetFileName(songs[i]);
				newSongName = newSongName.Substring(0, newSongName.Length - 4);
				configurateAudio(newSongName);
			}

			currentX++;
			currentY++;
			if(currentX >= 5)
			{
				currentCol++;
				currentY = 0;
				currentX = 0;
			}
		}
	}

	private void testFree() {
		doTest();
	}

	/// <summary>
	/// Runs the test loop only when the selector is within 0.05 s of an event.
	/// </summary>
	private void testEvent() {
		if(hasEventsNearSample(getSelectedZoomSample())) {
			doTest();
		}
	}

	/// <summary>
	/// Plays 30000 samples on each side of the zoom selector (about 0.68 s at 44100 Hz), clamped to
	/// the song. Update loops this range until a click clears eventTestMode.
	/// </summary>
	private void doTest()	{
		eventTestLeftSampleIndex = (int)checkLeftBorder(getSelectedZoomSample(), 30000f, 0f);
		eventTestRightSampleIndex = (int)checkRightBorder(getSelectedZoomSample(), 30000f, songSamples.Length);
		audioSource.timeSamples = eventTestLeftSampleIndex;
		eventTestMode = true;
		audioSource.UnPause();
	}

	private void OnPostRender() {
		GL.PushMatrix();
		// A pixel matrix with y pointing down, so GL vertices share the coordinates of the IMGUI
		// rects.
		GL.LoadPixelMatrix(0f, Screen.width, Screen.height, 0f);
		drawSongSelector();
		drawZoomSongSelector();
		drawSongPlaying();

        // Draws the whole song one column per step; 2,646,000 / 1820 gives 1453 samples per
        // column. The hover window is passed in so event columns near the mouse are drawn wide.
        displayWaveform(0, songSamples.Length, songRect.center.y, songSamples.Length/rectWidth, focusedEventOnSongXMin, focusedEventOnSongXMax);
		displayZoomWaveform();

        GL.End();
		GL.PopMatrix();
	}

	/// <summary>
	/// Draws a 30 px bracket around songSelectLineX as two double-width vertical lines, at −15/−14
	/// and +14/+15.
	/// </summary>
	private void drawSongSelector() {
        selectedLinesMaterial.SetPass(0);    //selektira se material, njemu se stavlja uniform, DA SE NE PISE SVAKI PUT!
        GL.Begin(GL.LINES);

		//Prva linija
        GL.Vertex(new Vector3(songSelectLineX - 15f, topMargin - 50f));
        GL.Vertex(new Vector3(songSelectLineX - 15f, songRect.height + topMargin - 50f));
		//Druga linija
        GL.Vertex(new Vector3(songSelectLineX - 14f, topMargin - 50f));
        GL.Vertex(new Vector3(songSelectLineX - 14f, songRect.height + topMargin - 50f));
		//Treæa linija
        GL.Vertex(new Vector3(songSelectLineX + 15f, topMargin - 50f));
        GL.Vertex(new Vector3(songSelectLineX + 15f, songRect.height + topMargin- 50f));
		//Èetvrta linija
        GL.Vertex(new Vector3(songSelectLineX + 14f, topMargin - 50f));
        GL.Vertex(new Vector3(songSelectLineX + 14f, songRect.height + topMargin - 50f));


        GL.End();
    }

	private void drawSongPlaying() {
		selectedLinesMaterial.SetPass(0);    //selektira se material, njemu se stavlja uniform, DA SE NE PISE SVAKI PUT!
		// The playhead x is the played fraction of the song, mapped across the rect from x = 60.
		var playingPercentage = (float)audioSource.timeSamples / (float)songSamples.Length;
		var playingX = songRect.width * playingPercentage + 60f;

		GL.Begin(GL.LINES);
		//Prva linija
		GL.Vertex(new Vector3(playingX, topMargin - 50));
		GL.Vertex(new Vector3(playingX, songRect.height + topMargin - 50));
		//Druga linija
		GL.Vertex(new Vector3(playingX+1, topMargin - 50));
		GL.Vertex(new Vector3(playingX+1, songRect.height + topMargin - 50));
		GL.End();
	}

	private void drawZoomSongSelector() {
        selectedLinesMaterial.SetPass(0);    //selektira se material, njemu se stavlja uniform, DA SE NE PISE SVAKI PUT!
        GL.Begin(GL.LINES);

		//Prva linija
        GL.Vertex(new Vector3(zoomSelectLineX, 200f + topMargin));
        GL.Vertex(new Vector3(zoomSelectLineX, zoomRect.height + 200f + topMargin));
		//Druga linija
        GL.Vertex(new Vector3(zoomSelectLineX+1f, 200f + topMargin));
        GL.Vertex(new Vector3(zoomSelectLineX+1f, zoomRect.height + 200f + topMargin));

        GL.End();
	}

	//A bit over comlpicated
	private void displayWaveform(int firstSampleIndex, int lastSampleIndex, float y, int sampleRate, float focusXMin, float focusXMax) {
		float x = 60f;
		for (int sampleIndex = firstSampleIndex; sampleIndex < lastSampleIndex; sampleIndex += sampleRate) {
			// The material is chosen per column before GL.Begin: green if already played, the base
			// colour otherwise. An event within 0.05 s then overrides it with the event colour.
			if(sampleIndex < audioSource.timeSamples) {
				playedSongMaterial.SetPass(0);    //selektira se material, njemu se stavlja uniform, DA SE NE PISE SVAKI PUT!
			} else {
				LinesMaterial.SetPass(0);    //selektira se material, njemu se stavlja uniform, DA SE NE PISE SVAKI PUT!
			}

            if (hasEventsNearSample(sampleIndex))
            {
                setEventWaveformColor(getEvent((float)sampleIndex/audioClip.frequency).EventType);
                // Only the overview passes a real focus range; the zoom passes 0 and 0, which no x
                // satisfies.
                if(x < focusXMax && x > focusXMin) {
                    focusEventSong = true;
                }
            }

			GL.Begin(GL.LINES);
			float sample = songSamples[sampleIndex];
			GL.Vertex3(x, y - sample * 50f, 0f);
			GL.Vertex3(x, y + sample * 50f, 0f);
			// Adds lines at x−1 and x+1 to make the column three pixels wide, then clears the flag
			// for the next column.
			if(focusEventSong) {
				GL.Vertex3(x - 1, y - sample * 50f, 0f);
				GL.Vertex3(x - 1, y + sample * 50f, 0f);
				GL.Vertex3(x + 1, y - sample * 50f, 0f);
				GL.Vertex3(x + 1, y + sample * 50f, 0f);
				focusEventSong = false;
			}

			x += 1; //step

			GL.End();
		}
	}

	/// <summary>
	/// Other types leave the material already set for the column.
	/// </summary>
	private void setEventWaveformColor(int eventType) {
		if(eventType == 1) {
			event1Material.SetPass(0);
		} else if(eventType == 2) {
			event2Material.SetPass(0);
		}
	}

	private void displayZoomWaveform() {
		calculateZoomBorderSamples();
        // The zoom window is 4% of the song: 105,840 samples over 1820 px gives 58 samples per
        // column.
        int zoomSampleRate = (zoomRightSampleIndex - zoomLeftSampleIndex)/rectWidth;
		displayWaveform(zoomLeftSampleIndex, zoomRightSampleIndex, zoomRect.center.y, zoomSampleRate, 0, 0);
	}

	private void calculateZoomBorderSamples() {
		// The window spans ±2% of the song around the overview selector and is shifted to stay
		// inside it: 1% becomes 0 to 4%, and 99% becomes 96 to 100%.
		float currentSamplePercentage = getPercentageInSong();
		float pointedSampleLeft = currentSamplePercentage - 0.02f;
		float pointedSampleRight = currentSamplePercentage + 0.02f;

		if(pointedSampleLeft <= 0f) {
			pointedSampleLeft = 0f;
			pointedSampleRight = 0.04f;
		}
		if(pointedSampleRight >= 1f) {
			pointedSampleLeft = 0.96f;
			pointedSampleRight = 1f;
		}

		zoomLeftSampleIndex = (int)(songSamples.Length * pointedSampleLeft);
		zoomRightSampleIndex = (int)(songSamples.Length * pointedSampleRight);
	}
}
