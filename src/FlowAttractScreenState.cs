/*
 * Three serializable attract screen states, in order: In, Wait and Out.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum FlowAttractScreenState
{
	In,
	Wait,
	Out
}
