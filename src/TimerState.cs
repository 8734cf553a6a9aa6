/*
 * Serializable timer states Running and Stopped, with Running as the zero default.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum TimerState
{
	Running,
	Stopped
}
