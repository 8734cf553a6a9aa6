/*
 * Serializable danger categories, from None through enemy, environment, hit, fall-out and player
 * to Any.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Danger
{
	None,
	DangerousEnemy,
	EnvironmentalDanger,
	HitIn,
	HitOut,
	FallOut,
	Player,
	Any
}
