/*
 * Builds the end-of-level stats screen once, on Awake. It clamps the level's kills and adds them
 * to the total, fills the labels, and works out accuracy and gold. It then branches on
 * Stuff.lastlevel. Regular and mega levels go to putStars or putStars_mega, which unlock the next
 * level and grade this one by lives left. Survival levels add kills to the survival time and keep
 * a best time for each level.
 */
using UnityEngine;

[System.Serializable]
public class levelStatsScript : MonoBehaviour
{
	void Awake () 
	{	
		// These EasySave settings are static, so they are set before any save here to make the
		// kill total, star arrays and best times all save encrypted.
		EasySave.encryptionOn = true ;
		EasySave.encryptionPassword = Stuff.easysavePasswd;
		
		// Clamping first means one level adds at most 378 kills and never subtracts from the saved
		// total.
		Stuff.level_kills = Mathf.Clamp (Stuff.level_kills, 0, 378);		
		Stuff.total_kills += Stuff.level_kills;
		EasySave.saveInt(Stuff.total_kills, "vbc09dj41");
		
		Stuff.gold_deposited = 0;
		GameObject.Find("Text_EnemyKills").guiText.text =  "" + Stuff.level_kills;
		GameObject.Find("Text_TotalKills").guiText.text =  "" + Stuff.total_kills;
		GameObject.Find("Text_PlayerDeaths").guiText.text =  "" + Stuff.level_deaths;
		GameObject.Find("Text_ShotsFired").guiText.text =  "" + Stuff.shots_fired;
		GameObject.Find("Text_ShotsHit").guiText.text =  "" + Stuff.shots_hit;
		
		int accuracy;
		int percent;
		
		// The added 0.1 avoids dividing by zero, so no shots gives 0%. With 45 hits from 60 shots,
		// 45/60.1 ≈ 0.749, ×100 = 74.9, which rounds to 75.
		percent = (int)Mathf.Round( ( Stuff.shots_hit / (Stuff.shots_fired + 0.1f) ) * 100 );
		accuracy = Mathf.Clamp(percent, 0, 100);
		GameObject.Find("Text_Accuracy").guiText.text =  "" + accuracy + "%";
		
		// Gold is kills scaled by accuracy: 20 kills at 75% gives 20×75/100 = 15 coins.
		Stuff.level_awarded_gold = (int)Mathf.Round(Stuff.level_kills * accuracy/100 );
		GameObject.Find("Text_GoldAwarded").guiText.text =  "" + Stuff.level_awarded_gold+" Gold Coins";
		
		
		switch (Stuff.lastlevel)
		{
			case "level01" :  putStars(1);  break;
			case "level02" :  putStars(2);  break;
			case "level03" :  putStars(3);  break;
			case "level04" :  putStars(4);  break;
			case "level05" :  putStars(5);  break;
			case "level06" :  putStars(6);  break;
			case "level07" :  putStars(7);  break;
			case "level08" :  putStars(8);  break;
			
			case "B_level01" :  putStars_mega(1);  break;
			case "B_level02" :  putStars_mega(2);  break;
			case "B_level03" :  putStars_mega(3);  break;
			case "B_level04" :  putStars_mega(4);  break;
			case "B_level05" :  putStars_mega(5);  break;
			case "B_level06" :  putStars_mega(6);  break;
			case "B_level07" :  putStars_mega(7);  break;
			case "B_level08" :  putStars_mega(8);  break;
			
			case "survival01" :  			
				// The label shows the time before kills are added, and the sum is then compared
				// with this level's best. For example, 120 s plus 30 kills makes 150, which beats
				// a best of 140. The whole array is saved only on a new record.
				GameObject.Find("Text_LevelComplete").guiText.text =  "Time:  " + Stuff.time_survival + "s  +  Level Score:  " + Stuff.level_kills;  
				Stuff.time_survival += Stuff.level_kills;	
			
				if(Stuff.time_survival > Stuff.best_times[1])
				{
					Stuff.best_times[1] = Stuff.time_survival;
					EasySave.save(Stuff.best_times, "p45jklhe098u");
					GameObject.Find("Text_BestTime").guiText.text =  "New Best Time!!   " + Stuff.best_times[1] + "s";		
				}
				else
					GameObject.Find("Text_BestTime").guiText.text =  "Total Time:  " + Stuff.time_survival + "s";	
				break;
				
			case "survival02" :  
				
				GameObject.Find("Text_LevelComplete").guiText.text =  "Time:  " + Stuff.time_survival + "s  +  Level Score:  " + Stuff.level_kills;  
				Stuff.time_survival += Stuff.level_kills;	
			
				if(Stuff.time_survival > Stuff.best_times[2])
				{
					Stuff.best_times[2] = Stuff.time_survival;
					EasySave.save(Stuff.best_times, "p45jklhe098u");
					GameObject.Find("Text_BestTime").guiText.text =  "New Best Time!!   " + Stuff.best_times[2] + "s";		
				}
				else
					GameObject.Find("Text_BestTime").guiText.text =  "Total Time:   " + Stuff.time_survival + "s";				 
				break;
				
			case "survival03" :  
				
				GameObject.Find("Text_LevelComplete").guiText.text =  "Time:   " + Stuff.time_survival + "s  +  Level Score:  " + Stuff.level_kills;  
				Stuff.time_survival += Stuff.level_kills;	
			
				if(Stuff.time_survival > Stuff.best_times[3])
				{
					Stuff.best_times[3] = Stuff.time_survival;
					EasySave.save(Stuff.best_times, "p45jklhe098u");
					GameObject.Find("Text_BestTime").guiText.text =  "New Best Time!!   " + Stuff.best_times[3] + "s";		
				}
				else
					GameObject.Find("Text_BestTime").guiText.text =  "Total Time:   " + Stuff.time_survival + "s";		
				break;
		}
		
	}
	
	/// <summary>
	/// Opens the next level if it is locked; level 8 has none. Then it grades by lives: 0 gives
	/// 1star and 1 gives 2star, and neither lowers a better grade. With 2 lives it gives 3star when
	/// kb_hit is set and the level isn't 4star, and otherwise 4star.
	/// </summary>
	public void putStars (int level)
	{
		if(level != 8 && Stuff.level_unlocked[level+1] == "locked")
			Stuff.level_unlocked[level+1] = "open";
		
		switch (Stuff.lives)
		{
			case 0:
				if(Stuff.level_unlocked[level] != "2star" &&
				   Stuff.level_unlocked[level] != "3star" &&
				   Stuff.level_unlocked[level] != "4star")
					Stuff.level_unlocked[level] = "1star";
				break;
			
			case 1:
				if(Stuff.level_unlocked[level] != "3star" &&
				   Stuff.level_unlocked[level] != "4star")
					Stuff.level_unlocked[level] = "2star";
				break;
			
			case 2:
				if(Stuff.kb_hit == true && Stuff.level_unlocked[level] != "4star")
					Stuff.level_unlocked[level] = "3star";
				else
					Stuff.level_unlocked[level] = "4star";
				break;				
		}
		
		EasySave.save(Stuff.level_unlocked, "iouew3jkdsf");
	}
	
	/// <summary>
	/// Same grading for mega levels in ints, where a next level at 0 becomes 5 as locked becomes
	/// open. Finishing mega level 3 with one life sets level_B[4] from 0 to 5, and sets level_B[3]
	/// to 2 unless it is 3 or 4.
	/// </summary>
	public void putStars_mega (int level)
	{
		if(level != 8 && Stuff.level_B[level+1] == 0)
			Stuff.level_B[level+1] = 5;
		
		switch (Stuff.lives)
		{
			case 0:
				if(Stuff.level_B[level] != 2 &&
				   Stuff.level_B[level] != 3 &&
				   Stuff.level_B[level] != 4)
					Stuff.level_B[level] = 1;
				break;
			
			case 1:
				if(Stuff.level_B[level] != 3 &&
				   Stuff.level_B[level] != 4)
					Stuff.level_B[level] = 2;
				break;
			
			case 2:
				if(Stuff.kb_hit == true && Stuff.level_B[level] != 4)
					Stuff.level_B[level] = 3;
				else
					Stuff.level_B[level] = 4;
				break;				
		}
		
		EasySave.save(Stuff.level_B, "tyr5gvbweq");
	}
	
}
