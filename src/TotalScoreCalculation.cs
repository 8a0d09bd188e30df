/*
 * Scores a finished parking level and records the result. TotalScoreCalculationMethod computes a
 * time bonus and a health bonus from the level's entry in idleTimeVector and adds the level's
 * parking score. It shows all four numbers on the text meshes, turns on one to three star objects,
 * then saves to PlayerPrefs through PlayerPrefsX. Which key set it writes, Epi_1 or Epi_2 and
 * Theme_1 or Theme_2, depends on whether scene index 1 or 2 is loaded; in any other scene no keys
 * are written. The field prefs_IntData is a scratch target reused by every read.
 */
using UnityEngine;
using PRIDALIN;

public class TotalScoreCalculation : MonoBehaviour 
{

	public TextMesh TextMesh_ParkingScore;
	public TextMesh TextMesh_TimeBonus;
	public TextMesh TextMesh_HealthBonus;
	public TextMesh TextMesh_TotalScore;

	public bool Execute;
	public bool ExecuteStarPosition;

	/// <summary>
	/// Indexed by zero-based level number; it scales both the time score and the per-point health
	/// bonus.
	/// </summary>
	public int[] idleTimeVector;
	/// <summary>
	/// Only x is read: the reference total that a level's score is measured against for stars.
	/// </summary>
	public Vector2[] idleTotalScore;
	public float[] parking_Score;
	float time_Bonus = 0.0f;
	float health_Bonus = 0.0f;

	int prefs_IntData = 0;

	float temp_time_Bonus;
	float temp_health_Bonus;
	float timeScoreN;

	int finalTotalScorePerticularLevel;
	int starGained;

	public GameObject[] Star ;
	public StarAnimationEffect[] StarscriptObj;
	public Vector3[] StarActualPosition;

	public void TotalScoreCalculationMethod(int _levelComplitedNumber, int _timeTakenToCompleteLevel, int _healthRemaining)
	{
		// Star must hold at least three objects; all start hidden so only those earned are shown
		// again.
		for(int cnt =0;cnt<3;cnt++)
		{
			Star[cnt].SetActive (false);
		}
		// Truncated to a whole number, which is also the value stored as the level's time record.
		timeScoreN = (int)calculateTimeScoreN (_levelComplitedNumber,_timeTakenToCompleteLevel);
		
		// Example: idleTimeVector 30 and 45 s give timeScoreN 666 and a time bonus of 666 × 30 ×
		// 0.1 = 1998; 80 health gives 30 × 80 = 2400; with a parking score of 500 the total is
		// 4898.
		temp_time_Bonus =(int) (timeScoreN * idleTimeVector[_levelComplitedNumber] * 0.1f);
		temp_health_Bonus = (idleTimeVector[_levelComplitedNumber] *  _healthRemaining);

		finalTotalScorePerticularLevel = (int)(parking_Score [_levelComplitedNumber] + temp_time_Bonus + temp_health_Bonus);

		TextMesh_ParkingScore.text = "" + parking_Score [_levelComplitedNumber];
		TextMesh_TimeBonus.text = "" + temp_time_Bonus; TextMesh_HealthBonus.text = "" + temp_health_Bonus;
		
		TextMesh_TotalScore.text = "" + finalTotalScorePerticularLevel ;

		// Stars are awarded before any record is saved, and from the total rather than the time
		// score.
		CalculateStarAtLevelComplitionTime (_levelComplitedNumber, finalTotalScorePerticularLevel);

		if(Application.loadedLevel == 1)
		{
			// Only the key of the completed level is touched. A missing or unreadable key takes
			// this time score. An existing record is replaced only by a strictly higher time score,
			// and a faster time gives a higher score.
			for(int forFindingFastestTimeCnt =1;forFindingFastestTimeCnt<=30;forFindingFastestTimeCnt++)
			{
				// Only one pass of the 30 matches, mapping level number 0 to key 1; a level number
				// outside 0 to 29 writes no time record.
				if(forFindingFastestTimeCnt == _levelComplitedNumber+1)
				{
					if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,out prefs_IntData)){
						PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,(int)timeScoreN);}
					else if(	PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,out prefs_IntData) && timeScoreN > prefs_IntData)
					{
						PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,(int)timeScoreN);
					}
				}
			}

			int UploadScore = 0;
			// Sums every level's time record into the upload total; a missing or unreadable key is
			// first written as 0 and adds nothing.
			for(int forFindingFastestTimeCnt =1;forFindingFastestTimeCnt<=30;forFindingFastestTimeCnt++)
			{
				if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,out prefs_IntData)){
					PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,0);}
				else if(PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_1_lvl_"+forFindingFastestTimeCnt,out prefs_IntData))
				{
					UploadScore += prefs_IntData;
				}
			}
			
			// The aggregate is the sum just taken, whether or not its key already exists.
			if(!PlayerPrefs.HasKey("GS_FastestTimeScoreToUpload_Epi_1") || !PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_1",out prefs_IntData)){
				PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_1",UploadScore);}
			else
			{
				
				PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_1",UploadScore);
			}
		}else if(Application.loadedLevel == 2)
		{
			// Same rules as the scene 1 branch, on the Epi_2 keys.
			for(int forFindingFastestTimeCnt =1;forFindingFastestTimeCnt<=30;forFindingFastestTimeCnt++)
			{
				if(forFindingFastestTimeCnt == _levelComplitedNumber+1)
				{
					if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,out prefs_IntData)){
						PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,(int)timeScoreN);}
					else if(	PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,out prefs_IntData) && timeScoreN > prefs_IntData)
					{
						PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,(int)timeScoreN);
					}
				}
			}

			int UploadScore = 0;
			for(int forFindingFastestTimeCnt =1;forFindingFastestTimeCnt<=30;forFindingFastestTimeCnt++)
			{
				if(!PlayerPrefs.HasKey("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt) || !PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,out prefs_IntData)){
					PlayerPrefsX.SetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,0);}
				else if(PlayerPrefsX.GetInt("GS_FastestParkingPoint_Epi_2_lvl_"+forFindingFastestTimeCnt,out prefs_IntData))
				{
					UploadScore += prefs_IntData;
				}
			}
			
			// As with Epi_1, the stored upload total is replaced by the new sum in both branches.
			if(!PlayerPrefs.HasKey("GS_FastestTimeScoreToUpload_Epi_2") || !PlayerPrefsX.GetInt("GS_FastestTimeScoreToUpload_Epi_2",out prefs_IntData)){
				PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_2",UploadScore);}
			else
			{

				PlayerPrefsX.SetInt("GS_FastestTimeScoreToUpload_Epi_2",UploadScore);
			}
		}
		
		// Runs in every scene but writes only in scene 1 or 2, and records the total score rather
		// than the time score.
		checkForHighScore (_levelComplitedNumber,finalTotalScorePerticularLevel);
	

		// One final flush covers the records written above; the star keys were already flushed
		// inside StarGainedInParticularLevel.
		PlayerPrefsX.Save ();
	}

	float calculateTimeScoreN(int _levelNumber, int _timeTaken)
	{
		// Integer arithmetic truncates before conversion to float: 1000 × 30 / 45 = 666, so slower
		// times give lower scores.
		return 1000 * idleTimeVector [_levelNumber] / _timeTaken;
	}

	/// <summary>
	/// Keeps each level's best total and sums all 30 into an aggregate, using the same key rules as
	/// the time records.
	/// </summary>
	void checkForHighScore(int _lvl_no , int _GainedScr)
	{
		//is there is high score is update or not---ref is for individual level -- Epi 1
		if(Application.loadedLevel == 1)
		{
			for(int forHighScoreFind = 1; forHighScoreFind <= 30 ; forHighScoreFind ++)
			{
				if(forHighScoreFind == _lvl_no + 1)
				{
					// A missing or unreadable key takes this score; otherwise it is replaced only
					// by a strictly higher one.
					if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,out prefs_IntData)){
						PlayerPrefsX.SetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,_GainedScr);}
					else if( PlayerPrefsX.GetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,out prefs_IntData) &&  _GainedScr > prefs_IntData)
					{
						PlayerPrefsX.SetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,_GainedScr);
					}
				}
			}

			int UploadScore = 0;
			for(int forHighScoreFind = 1; forHighScoreFind <= 30 ; forHighScoreFind ++)
			{
				// Missing or unreadable keys are written as 0 before the read that adds each
				// level's value to the sum.
				if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,out prefs_IntData)){
					PlayerPrefsX.SetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,0);}
				if(PlayerPrefsX.GetInt("GS_HigestScore_Epi_1_lvl_"+forHighScoreFind,out prefs_IntData))
					UploadScore += prefs_IntData;
			}
			
			// The aggregate is replaced by the fresh sum in both branches.
			if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_1") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_1",out prefs_IntData)){
				PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_1",UploadScore);}
			else
			{
				PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_1",UploadScore);
			}
		}else if(Application.loadedLevel == 2)
		{
			for(int forHighScoreFind = 1; forHighScoreFind <= 30 ; forHighScoreFind ++)
			{
				
				if(forHighScoreFind == _lvl_no + 1)
				{
					// Epi_2 mirrors the scene 1 logic key for key.
					if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,out prefs_IntData)){
						PlayerPrefsX.SetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,_GainedScr);}
					else if( PlayerPrefsX.GetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,out prefs_IntData) &&  _GainedScr > prefs_IntData)
					{
						PlayerPrefsX.SetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,_GainedScr);
					}
				}
			}

			int UploadScore = 0;
			for(int forHighScoreFind = 1; forHighScoreFind <= 30 ; forHighScoreFind ++)
			{
				if(!PlayerPrefs.HasKey("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind) || !PlayerPrefsX.GetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,out prefs_IntData)){
					PlayerPrefsX.SetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,0);}
				if(PlayerPrefsX.GetInt("GS_HigestScore_Epi_2_lvl_"+forHighScoreFind,out prefs_IntData))
					UploadScore += prefs_IntData;
			}
			
			if(!PlayerPrefs.HasKey("GS_AggregateHighScore_Epi_2") || !PlayerPrefsX.GetInt("GS_AggregateHighScore_Epi_2",out prefs_IntData)){
				PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_2",UploadScore);}
			else
			{

				PlayerPrefsX.SetInt("GS_AggregateHighScore_Epi_2",UploadScore);
			}
		}

	
	}
	//star
	void CalculateStarAtLevelComplitionTime(int _levelNumber , int _GainedScore)
	{
		// Float division keeps the fraction until the final truncation: 4898 against a reference
		// of 6000 is 81.6, giving 81 percent.
		int percentageForTotalScore =(int)((float)_GainedScore / idleTotalScore[_levelNumber].x *100);

		// Thresholds: 85 or more gives 3 stars, 57 to 84 gives 2 and anything lower gives 1, so
		// starGained is always 1 to 3.
		if( percentageForTotalScore >= 85)//3stars
		{
			starGained = 3;
		}else if( percentageForTotalScore < 85 && percentageForTotalScore >= 57)//2stars
		{
			starGained =2;
		}else if( percentageForTotalScore < 57)//1stars
		{
			starGained =1;
		}
		Smash3dStars (starGained);
		StarGainedInParticularLevel (_levelNumber, starGained);
	}

	void Smash3dStars(int _GainStarCnt)
	{
		// Turns on the first _GainStarCnt entries, so the order of Star decides which stars
		// appear.
		for (int starIndex =0; starIndex<_GainStarCnt;starIndex++)
		{
			Star[starIndex].SetActive(true);
		}
	}
	//prefs for particular level score and star
	void StarGainedInParticularLevel(int _level_Number ,int _gainedStar)
	{
		//condition to check for prefs and if loading episode first is to need to check it
		if(Application.loadedLevel ==1)
		{
			// The stored star count only ever rises; a missing key takes the stars just earned.
			if(!PlayerPrefs.HasKey("Theme_1_Star_level_"+(_level_Number + 1)) || !PlayerPrefsX.GetInt("Theme_1_Star_level_"+(_level_Number + 1),out prefs_IntData)){
				PlayerPrefsX.SetInt("Theme_1_Star_level_"+(_level_Number + 1),_gainedStar);}
			else if(PlayerPrefsX.GetInt("Theme_1_Star_level_"+(_level_Number + 1),out prefs_IntData) && _gainedStar > prefs_IntData)
			{
				PlayerPrefsX.SetInt("Theme_1_Star_level_"+(_level_Number + 1),_gainedStar);
			}
			PlayerPrefsX.Save();
		}
		if(Application.loadedLevel ==2)
		{
			// Theme_2 keys follow the same only-rises rule when scene 2 is loaded.
			if(!PlayerPrefs.HasKey("Theme_2_Star_level_"+(_level_Number + 1)) || !PlayerPrefsX.GetInt("Theme_2_Star_level_"+(_level_Number + 1),out prefs_IntData)){
				PlayerPrefsX.SetInt("Theme_2_Star_level_"+(_level_Number + 1),_gainedStar);}
			else if(PlayerPrefsX.GetInt("Theme_2_Star_level_"+(_level_Number + 1),out prefs_IntData) && _gainedStar > prefs_IntData)
			{
				PlayerPrefsX.SetInt("Theme_2_Star_level_"+(_level_Number + 1),_gainedStar);
			}
			PlayerPrefsX.Save();
		}
	}
}
