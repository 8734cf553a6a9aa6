/*
 * Each frame writes timeLeft between pre and post into the TextMesh, without formatting the
 * number.
 */
using System;
using UnityEngine;

public class TimeTextTotal : MonoBehaviour {
	
	public String pre = string.Empty;
	public String post = string.Empty;
	
	public void Update () {
		((TextMesh)GetComponent("TextMesh")).text = pre + PlayerData.timeLeft + post;
	}
}
