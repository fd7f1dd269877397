/*
 * Claims the current level's peak once: it saves that in account data, posts an announcement and
 * grants an achievement when ten or more levels have their peak found. A claimed peak, including
 * one found earlier, raises its child flag each frame.
 */
using UnityEngine;

public class Peak : MonoBehaviour
{
	bool isActivated = false;
	Transform flag;

	private void Start()
	{
		flag = transform.Find("peakFlag");
		isActivated = Accounts.current.levels [Game.currentLevel].peakFound;
	}
	public void activatePeek()
	{
		isActivated = true;
		if( !Accounts.current.levels [Game.currentLevel].peakFound ){
			Accounts.current.levels [Game.currentLevel].peakFound = true;
			Accounts.flushGameData();
			Hud.postAnnouncement("Peak Claimed!");
			int peaksFound = 0;
			for( int i = 0 ; i < Accounts.current.levels.Count ; i++ ){
				if(Accounts.current.levels [i].peakFound)
					peaksFound++;
			}
			if( peaksFound >= 10 )
			{
				RallerixSteam.saveAchievement("TenPeaks");
			}
		}
	}
	private void Update()
	{
		if (isActivated) {
			float y = flag.localPosition.y +0.01f;
			// Once the 0.01-per-frame rise passes local height zero, the flag is clamped there and
			// this component disables itself, so Update stops running.
			if (y > 0f ) {
				y = 0f;
				enabled = false;
			}
			flag.localPosition = new Vector3 (0f, y, 0f);
		}
	}
}
