/*
 * Writes the gold coin offer text once, on the first frame where the network state recorded in
 * Awake is not NotReachable; text_displayed stops later frames from rewriting it.
 */
using UnityEngine;

[System.Serializable]
public class weaponstore_description : MonoBehaviour
{

	public bool text_displayed = false;
	public string network_on;
	
	
	
	void Awake() {
		network_on=""+Application.internetReachability;
		
	}
	
	void Update()
    	{
		
		if(network_on!="NotReachable" && !text_displayed) {
			guiText.text="Earn virtual Gold Coins \nby completing free offers \nand watching videos.";
			text_displayed=true;
		}
		
	}
		
}
