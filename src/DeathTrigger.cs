/*
 * Sends Die to anything entering its trigger and shows a skull icon in the editor.
 */
using UnityEngine;
using System;

[Serializable]
public class DeathTrigger : MonoBehaviour {

	public void OnTriggerEnter(Collider other) {
		other.gameObject.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
	}

	public void OnDrawGizmos () {
		Gizmos.DrawIcon(transform.position, "Skull And Crossbones Icon.tif");
	}

}
