/*
 * When an object tagged Lifeboat enters, starts the Hit coroutine on that lifeboat's
 * LifeboatController, so the coroutine runs on the lifeboat rather than on this obstacle.
 */
using UnityEngine;

public class WaterObstacleHit : MonoBehaviour {
	
	// Update is called once per frame
	public void Update () {
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Lifeboat") {
			LifeboatController lifeboat = (LifeboatController)other.gameObject.GetComponent(typeof(LifeboatController));
			lifeboat.StartCoroutine(lifeboat.Hit());
		}
	}
}
