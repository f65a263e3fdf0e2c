/*
 * If level_B[4] is neither 0 nor 5 and level_B[5] is 0, sets level_B[5] to 5, as putStars_mega
 * would have done.
 */
using UnityEngine;

[System.Serializable]
public class megalevel5_unlock : MonoBehaviour
{
	// fix for having missing star in level 5

	void Start ()
	{
		if(Stuff.level_B[4] != 0 &&
	 	 Stuff.level_B[4] != 5 &&
	 	 Stuff.level_B[5] == 0)
			Stuff.level_B[5] = 5;
	}
}
