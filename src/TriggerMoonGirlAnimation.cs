/*
 * Each time the player enters, plays the anim clip on the Moon-tagged object's AnimationManager2D.
 * Start overwrites any moonAnim assigned in the inspector.
 */
using UnityEngine;

public class TriggerMoonGirlAnimation : MonoBehaviour {
	
	public string anim = "trans";
	
	public AnimationManager2D moonAnim;
	
	public void Start () {
		moonAnim = (AnimationManager2D)GameObject.FindWithTag("Moon").GetComponent("AnimationManager2D");
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			moonAnim.PlayAnimation (anim, false, 0);
		}
	}
	
	public void Update () {
	}
}
