/*
 * When the player enters, can freeze the timer and mark the level cleared, can take away player
 * control, and then fades ambient light to black before loading sceneName. Awake caches the
 * AmbientLightLerp and the player's controller, so an object tagged Player must already exist at
 * Awake.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AmbientLightLerp))]
public class TriggerPlayerToScene : MonoBehaviour {
	
	public string sceneName;
	
	public bool stopTimer = false;
	
	public float fadeTime = 0.5f;
	public Ease fadeEase = Ease.InSin;
	
	public bool disablePlayerInput = false;
	
	private AmbientLightLerp ambientLightLerp;
	private PlatformerController thePlayer;
	
	public void Awake () {
		ambientLightLerp = (AmbientLightLerp)GetComponent("AmbientLightLerp");
		thePlayer = (PlatformerController)GameObject.FindWithTag("Player").GetComponent("PlatformerController");
	}
	
	public IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			if (stopTimer) {
				// The remaining time is truncated to whole seconds before the timer stops; for
				// example, 42.8 is kept as 42.
				var preservedTime = (int) PlayerData.timeLeft;
				
				PlayerData.timeLeft = preservedTime;
				PlayerData.timerState = TimerState.Stopped;
				PlayerData.cleared = true;
			}
			
			if (disablePlayerInput) 
				thePlayer.canControl = false;
				
            ambientLightLerp.Lerp(RenderSettings.ambientLight, new Color (0.0f, 0.0f, 0.0f), fadeTime, fadeEase);
			// Waiting for the fade time delays the scene load until the light has reached black.
			yield return new WaitForSeconds(fadeTime);
			
			Application.LoadLevel(sceneName);
		}
		
		yield return null;
	}
}
