/*
 * Serializable fruit kinds Apple, Banana and Cherry, numbered 0 to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Fruit
{
	Apple,
	Banana,
	Cherry
}
