/*
 * Turns off physics collisions between objects on layer 14 when this starts.
 */
using UnityEngine;

[System.Serializable]
public class cubes_nocollide : MonoBehaviour {
    public cubes_nocollide() {
    }
    virtual public void Start() {
        Physics.IgnoreLayerCollision(14, 14, true);
    }

    virtual public void Main() {
    }
}
