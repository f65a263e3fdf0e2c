/*
 * Shows Stuff.star_link in the GUIText at start and also prints it to the console.
 */
using UnityEngine;

[System.Serializable]
public class linkbutton_debug : MonoBehaviour
{
			void Start () {
				guiText.text=Stuff.star_link;
				print(Stuff.star_link);
			}

				
	
	
}
