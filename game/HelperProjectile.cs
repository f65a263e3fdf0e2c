/*
 * Carries one owner GameObject field and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class HelperProjectile : MonoBehaviour {
public GameObject owner;
}
