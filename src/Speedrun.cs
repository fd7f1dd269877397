/*
 * Holds the chosen speedrun settings and the running progress as static state, and turns them into
 * the next level, scores and saved records. A run is set up by filling settings and calling
 * resetProgress. processLevelComplete is then called after each level: it records the cumulative
 * time and returns the next level or -1. At the end of the run it saves the best score to the
 * account and submits it to the leaderboard that matches the settings.
 */
using UnityEngine;
using System;

public class Speedrun {

	// structs
	
	public class SpeedrunSettings {
		public bool fullGame;
		public int zone;
		public bool beersRequired;
		public bool hardcore;
	}

	public class SpeedrunProgress {
		public float overallTime;
		public int[] levelScores;
		public int[] zoneScores;
	}

	// static attributes
	
	public static SpeedrunSettings settings = new SpeedrunSettings();
	/// <summary>
	/// Null until resetProgress runs, and processLevelComplete needs it set.
	/// </summary>
	public static SpeedrunProgress progress;

	// static methods

	public static int getFirstLevel() {
		int zone = settings.fullGame ? 0 : settings.zone;
		return LevelSelector.levelMapping[zone][0];
	}

	public static LeaderboardCollection getLeaderboardCollection() {
		if (settings.fullGame) {
			return LeaderboardsBackend.leaderboardForGame(settings.beersRequired, settings.hardcore);
		} else {
			return LeaderboardsBackend.leaderboardForZone(settings.zone, settings.beersRequired, settings.hardcore);
		}
	}

	/// <summary>
	/// Picks one of eight account records from fullGame, beersRequired and hardcore; zone runs
	/// index the per-zone arrays by settings.zone.
	/// </summary>
	public static SpeedrunData getSpeedrunData() {
		if (settings.fullGame) {
			if (settings.beersRequired) {
				if (settings.hardcore) {
					return Accounts.current.gameBeerHardcore;
				} else {
					return Accounts.current.gameBeer;
				}
			} else {
				if (settings.hardcore) {
					return Accounts.current.gameHardcore;
				} else {
					return Accounts.current.game;
				}
			}
		} else {
			if (settings.beersRequired) {
				if (settings.hardcore) {
					return Accounts.current.zonesBeerHardcore[settings.zone];
				} else {
					return Accounts.current.zonesBeer[settings.zone];
				}
			} else {
				if (settings.hardcore) {
					return Accounts.current.zonesHardcore[settings.zone];
				} else {
					return Accounts.current.zones[settings.zone];
				}
			}
		}
	}

	public static int zoneForCurrentLevel() {
		return settings.fullGame ? LevelSelector.zoneForLevel(Game.currentLevel) : settings.zone;
	}

	// return next level or -1 if no more levels and we should end
	public static int processLevelComplete(MonoBehaviour behaviour) {
		// Game.currentLevel must be in the zone's level list. Scores are cumulative, so 83.4567 s
		// of overallTime becomes 83456, and a zone's score is the one stored at its last level.
		// levelScores is indexed by position within the zone, not by level number.
		int zone = zoneForCurrentLevel();
		int[] zoneLevels = LevelSelector.levelMapping[zone];
		int levelIndex = Array.IndexOf(zoneLevels, Game.currentLevel);
		int levelScore = (int)(progress.overallTime * 1000.0f);
		
		progress.levelScores[levelIndex] = levelScore;
		
		levelIndex += 1;
		
		if (levelIndex == zoneLevels.Length) {
			progress.zoneScores[zone] = levelScore;
		
			if (settings.fullGame) {
				
				zone += 1;
				
				// The full game ends after the last zone in levelMapping; otherwise play continues
				// at the first level of the next zone.
				if (zone == LevelSelector.levelMapping.Length) {
					saveSpeedrunData(levelScore);
					LeaderboardsBackend.submitGameScore(settings.beersRequired, settings.hardcore, Accounts.current.name, levelScore, behaviour);
					return -1;
				} else {
					int[] newLevels = LevelSelector.levelMapping[zone];
					int firstLevel = newLevels[0];
					return firstLevel;
				}
				
			} else {
				
				saveSpeedrunData(levelScore);
				LeaderboardsBackend.submitZoneScore(settings.zone, settings.beersRequired, settings.hardcore, Accounts.current.name, levelScore, behaviour);
				
				return -1;
				
			}
		} else {

			int nextLevel = zoneLevels[levelIndex];
			return nextLevel;
			
		}
	}
	
	private static void saveSpeedrunData(int score) {
		SpeedrunData speedrunData = getSpeedrunData();
		speedrunData.finished = true;
		// -1 marks no previous finish. Otherwise the lower score is kept, so a stored 90000 and a
		// new 85000 leave 85000.
		speedrunData.score = speedrunData.score == -1 ? score : Mathf.Min(score, speedrunData.score);
		speedrunData.lastScore = score;
		speedrunData.timesFinished++;
		Accounts.flushGameData();
	}

	/// <summary>
	/// Every slot starts at -1, meaning no score yet.
	/// </summary>
	public static void resetProgress() {
		progress = new SpeedrunProgress();
		progress.overallTime = 0;
		progress.levelScores = new int[200];
		for (int i = 0; i < progress.levelScores.Length; i++) {
			progress.levelScores[i] = -1;
		}
		progress.zoneScores = new int[20];
		for (int i = 0; i < progress.zoneScores.Length; i++) {
			progress.zoneScores[i] = -1;
		}
	}

}
