/*
 * Serializable lifeboat states Racing, Hit and Landing, numbered 0 to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum LifeboatState
{
	Racing,
	Hit,
	Landing
}
