using UnityEngine;

public class ResetPlayerData : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		PlayerData.ResetTimer();
		PlayerData.ResetFruit();
	}
	
	// Update is called once per frame
	public void Update () {
		PlayerData.ResetTimer();
		PlayerData.ResetFruit();
	}
}
