/*
 * Spins the object about its local Y axis at rotate degrees per second.
 */
using UnityEngine;
[System.Serializable]
public class rotate_blade : MonoBehaviour {
 public float rotate;

 public void  Update (){
transform.Rotate(0, (rotate * Time.deltaTime), 0);
}
}
