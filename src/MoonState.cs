/*
 * Serializable moon states, from Idle through clap, giggle and laugh to three flying states.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum MoonState
{
	Idle,
	Clap,
	Giggle,
	Laugh,
	Fly,
	FlyOffTop,
	FlyInBoatIntro
}
