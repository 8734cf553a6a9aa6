/*
 * Serializable pop layers BG, MG and FG, numbered 0 to 2, unlike PaperMoonLayers.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum PopLayer
{
	BG,
	MG,
	FG
}
