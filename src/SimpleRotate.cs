/*
 * Spins the object, each axis at its own degrees-per-second rate.
 */
using UnityEngine;

[System.Serializable]
public class SimpleRotate : MonoBehaviour {
    public Vector3 speed = new Vector3(20, 15, 5);

    public void Update() {
        transform.localEulerAngles = speed * Time.time;
    }
}
