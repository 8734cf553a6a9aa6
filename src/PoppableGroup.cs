/*
 * Entering this trigger assigns this group to a Poppable or to the player's PopController. Leaving
 * clears the group only on the PopController, so a Poppable keeps its last group.
 */
using UnityEngine;

public class PoppableGroup : MonoBehaviour {
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Poppable") {
			((Poppable)other.GetComponent("Poppable")).poppableGroup = (PoppableGroup)GetComponent(typeof(PoppableGroup));
		}
		
		var popController = (PopController)other.GetComponent(typeof(PopController));
		
		if (popController)
			popController.poppableGroup = (PoppableGroup)GetComponent(typeof(PoppableGroup));
	}
	
	public void OnTriggerExit (Collider other) {
		var popController = (PopController)other.GetComponent(typeof(PopController));
		
		if (popController)
			popController.poppableGroup = null;
	}
}
