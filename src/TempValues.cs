/*
 * Keeps its game object alive across scene loads; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class TempValues : MonoBehaviour {
    public void Awake() {
        Object.DontDestroyOnLoad(this.gameObject);
    }

    public void Start () {
    }

    public void Update () {
    }
}
