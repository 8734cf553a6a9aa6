/*
 * Serializable axis choices: single X, Y and Z, their pairs, and all three together.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Axis
{
	X,
	Y,
	Z,
	XY,
	YZ,
	XZ,
	XYZ
}
