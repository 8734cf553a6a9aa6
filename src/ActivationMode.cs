/*
 * Five serializable activation modes: activate, deactivate, toggle, on while in trigger, and
 * custom.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum ActivationMode
{
	Activate,
	Deactivate,
	Toggle,
	OnWhileInTrigger,
	Custom
}
