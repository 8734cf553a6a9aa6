/*
 * Members carry explicit values, so casting BG, MG and FG to int gives 12, 16 and 20 rather than
 * 0, 1 and 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum PaperMoonLayers
{
	BG=12, 
	MG=16, 
	FG=20
}
