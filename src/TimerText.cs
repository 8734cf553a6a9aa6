/*
 * Formats timeLeft each frame as minutes and zero-padded seconds; for example, 125.7 becomes 2:05.
 */
using UnityEngine;

public class TimerText : MonoBehaviour {
	
	public void Update () {
		var minutes = (int) (PlayerData.timeLeft / 60);
		var seconds = (int) (PlayerData.timeLeft - (minutes * 60));
		
		var secText = string.Empty;
		
		secText += minutes;
		secText += ":";
		
		if (seconds < 10)
			secText += "0";
		
		secText += seconds;
		
		((TextMesh)GetComponent("TextMesh")).text = secText;
	}
}
