/*
 * Serializable pop controller states: None, the zero default, or FlyingOut.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum PopControllerState
{
	None,
	FlyingOut
}
