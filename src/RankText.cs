/*
 * Writes the highscore rank as "#n" into the TextMesh, or "N/A" for ranks below 1, but only during
 * the first `updates` frames.
 */
using System;
using UnityEngine;

public class RankText : MonoBehaviour {
	
	public String pre = String.Empty;
	public String post = String.Empty;
	
	public Highscores highscores;
	
	public int updates = 3;
	
	public void Start () {
	}
	
	public void Update () {
		if (updates > 0) {
			var rank = highscores.GetHighscoreRank();
			
			if (rank >= 1)
				((TextMesh)GetComponent("TextMesh")).text = "#" + highscores.GetHighscoreRank();
			else
				((TextMesh)GetComponent("TextMesh")).text = "N/A";
			
			// With the default value of 3, the text is refreshed on three frames and then no more.
			updates--;
		}
	}
}
