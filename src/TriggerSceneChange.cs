/*
 * Loads sceneToLoad initDelay seconds after an object tagged checkForTag enters; objects with
 * other tags are ignored.
 */
using UnityEngine;
using System.Collections;

public class TriggerSceneChange : MonoBehaviour {
	
	public string checkForTag;
	public string sceneToLoad;
	public float initDelay = 0.0f;
	
	public IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == checkForTag) {
			yield return new WaitForSeconds (initDelay);
			Application.LoadLevel(sceneToLoad);
		}
		
		yield return null;
	}
}
