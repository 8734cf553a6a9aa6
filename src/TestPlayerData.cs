/*
 * Seeds PlayerData with fixed fruit counts and 30 seconds of time in Awake.
 */
using UnityEngine;

public class TestPlayerData : MonoBehaviour {
	
	public void Awake () {
		PlayerData.apples = 3;
		PlayerData.bananas = 4;
		PlayerData.cherries = 2;
		
		PlayerData.timeLeft = 30;
	}
	
	public void Update () {
	}
}
