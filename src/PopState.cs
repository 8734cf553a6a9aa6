/*
 * Serializable pop states In and Out, with In as the zero default.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum PopState
{
	In,
	Out
}
