/*
 * Fires a rocket while R is held: one per rendered frame, not one per key press.
 */
using UnityEngine;

public class WeaponsFire : MonoBehaviour {
	public GameObject RocketPrefab;
	
	void Update () {
		if(Input.GetKey(KeyCode.R) == true){
			OnFireRocket();
		}
	}
	
	void OnFireRocket () {
		// The spawn point is shifted one unit along world z, whatever the way the ship faces.
		Instantiate(RocketPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z -1), 		transform.rotation);
	}
}
