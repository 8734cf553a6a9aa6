/*
 * Deactivates the moonDown object and its children at Start. On the player's first entry it
 * reactivates them and plays the animation once.
 */
using UnityEngine;

public class TriggerMoonDownWell : MonoBehaviour {
	
	public Animation moonDown;
	
	private bool triggered = false;
	
	public void Start () {
		moonDown.gameObject.SetActiveRecursively(false);
	}
	
	public void OnTriggerEnter (Collider other) {
		if (!triggered && other.gameObject.tag == "Player") {
			moonDown.gameObject.SetActiveRecursively(true);
			moonDown.Play();
			triggered = true;
		}
	}
}
