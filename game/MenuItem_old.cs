/*
 * Tints the object's material red while the mouse is over it and white after it leaves. A click
 * released on it quits the app if isQuitButton is set, and otherwise loads the scene at build
 * index 1; mouse events need a collider.
 */
using UnityEngine;

[System.Serializable]
public class MenuItem_old : MonoBehaviour
{
    public bool isQuitButton = false;
    
    void OnMouseEnter()
    {
       	 renderer.material.color=Color.red;
    }
    
    void OnMouseExit()
    {
       
        
        
        renderer.material.color=Color.white;
    }
    
    void OnMouseUp()
    {
        
        
        if(isQuitButton) Application.Quit(); else Application.LoadLevel(1);
    }

 
    
    

}
