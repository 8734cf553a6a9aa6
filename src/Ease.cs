/*
 * Easing curve choices: None, plus In, Out and InOut variants of Quad, Sin, Bounce, Circ, Expo,
 * Cubic, Back and Elastic.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Ease
{
	None,
	InQuad,
	OutQuad, 
	InOutQuad, 
	InSin, 
	OutSin, 
	InOutSin, 
	InBounce, 
	OutBounce, 
	InOutBounce, 
	InCirc, 
	OutCirc, 
	InOutCirc,
	InExpo, 
	OutExpo, 
	InOutExpo, 
	InCubic, 
	OutCubic, 
	InOutCubic,
	InBack, 
	OutBack, 
	InOutBack,
	InElastic, 
	OutElastic, 
	InOutElastic
}
