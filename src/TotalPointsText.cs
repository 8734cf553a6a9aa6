/*
 * Writes PlayerData.GetScore() alone into this object's TextMesh every frame.
 */
using System;
using UnityEngine;

public class TotalPointsText : MonoBehaviour {
	
	public Fruit fruit = Fruit.Apple;
	public String pre = "x ";
	public String post = String.Empty;
	
	private int totalPoints = 0;
	
	public void Update () {
		((TextMesh)GetComponent(typeof(TextMesh))).text = string.Empty + PlayerData.GetScore();
	}
}
