/*
 * While the player is inside this trigger, shows helpText in the object tagged HelpBox, optionally
 * with a button icon material, and hides it on exit. The HelpBox is looked up again on every enter
 * and exit.
 */
using UnityEngine;

public class TriggerHelpBox : MonoBehaviour {
	
	public string helpText = "Help me out!";
	public bool showButtonIcon = false;
	
	public Material showButtonMaterial = null;
	
	private float showButtonX = 0.0f;
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			((HelpBox)GameObject.FindWithTag("HelpBox").GetComponent("HelpBox")).PopUp(helpText, showButtonIcon, showButtonMaterial);
		}
	}
	
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player") {
			((HelpBox)GameObject.FindWithTag("HelpBox").GetComponent("HelpBox")).Hide();
		}
	}
}
