/*
 * Loads the scene named by levelString when a touch lands on this object's GUIText. The pushed
 * flag makes sure the load request is made only once, even while touches keep landing over later
 * frames.
 */
using UnityEngine;
 
public class loadlevel_text : MonoBehaviour
{
    private GUIText gui;
    public string levelString = "";
    /// <summary>
    /// Set on the first hit and never reset here, so later touches skip the LoadLevel call.
    /// </summary>
    private bool pushed = false;
    
    // Use this for initialization
    public void Start ()
    {
        gui = (GUIText)GetComponent(typeof(GUIText));
    }
     
    public void Update ()
    {
        int i = 0;
        while (i < Input.touchCount)
        {
            Touch touch = Input.GetTouch(i);
            // ### Do something with the touch ###
            if( gui.HitTest( touch.position ) == true )
            {
                // touched
                if (pushed == false)
                {
                    pushed = true;
                    Application.LoadLevel(levelString);
                }
            }
            ++i;
         }
     }
}
