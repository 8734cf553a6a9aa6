/*
 * Only on the player's first entry, sends moonState and strength as a hint to the Moon-tagged
 * object; later entries do nothing.
 */
using UnityEngine;

public class TriggerMoon : MonoBehaviour {
	
	public MoonState moonState = MoonState.Idle;
	public float strength = 1.0f;
	
	private bool triggered = false;
	
	public void OnTriggerEnter (Collider other) {
		if (!triggered && other.gameObject.tag == "Player") {
			((Moon)GameObject.FindWithTag("Moon").GetComponent("Moon")).HintState(moonState, strength);
			triggered = true;
		}
	}
}
