/*
 * At start, opens level next_level if it is still locked and saves the array encrypted. Open or
 * starred levels stay as they are and nothing is saved.
 */
using UnityEngine;

[System.Serializable]
public class save_progress_script : MonoBehaviour
{	
	public int next_level;
	
	void Start ()
	{
		if(Stuff.level_unlocked[next_level] == "locked")
		{
			Stuff.level_unlocked[next_level] = "open";
			
			EasySave.encryptionOn = true ;			
			EasySave.encryptionPassword = Stuff.easysavePasswd; 
			EasySave.save(Stuff.level_unlocked, "iouew3jkdsf");
		}
	}
}
