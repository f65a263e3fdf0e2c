/*
 * Spins the object about its local Z axis at rotate degrees per second.
 */
using UnityEngine;
[System.Serializable]
public class rotate_z : MonoBehaviour {
 public float rotate;

 public void  Update (){
transform.Rotate(0, 0, (rotate * Time.deltaTime));
}
}
