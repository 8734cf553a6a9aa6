using System;
using UnityEngine;

[Serializable]
public class AmbientLightLerp : MonoBehaviour
{
	private Color ambStart;
	private Color ambEnd;
	private Ease ambEase;
	private float ambTime;
	private float ambPerc;
	
	public AmbientLightLerp()
	{
		ambEase = Ease.InSin;
		ambTime = 1f;
		ambPerc = -1f;
	}
	
	public void Lerp(Color a1, Color a2, float t, Ease ease)
	{
		ambStart = a1;
		ambEnd = a2;
		ambTime = t;
		ambEase = ease;
		ambPerc = 0f;
	}
	
	public void Update()
	{
		if (!(ambPerc < 0f))
		{
			ambPerc += (Time.deltaTime) * (1f / (ambTime));
			if (ambPerc > 1f)
			{
				ambPerc = 1f;
			}
			float a = ambStart.r + ((ambEnd.r - ambStart.r)) * (Interpolation.Lerp(ambPerc, ambEase));
			Color b = RenderSettings.ambientLight;
			b.r = a;
			RenderSettings.ambientLight = b;
			float g = ambStart.g + ((ambEnd.g - ambStart.g)) * (Interpolation.Lerp(ambPerc, ambEase));
			Color r = RenderSettings.ambientLight;
			r.g = g;
			RenderSettings.ambientLight = r;
			float t = ambStart.b + ((ambEnd.b - ambStart.b)) * (Interpolation.Lerp(ambPerc, ambEase));
			Color v = RenderSettings.ambientLight;
			v.b = t;
			RenderSettings.ambientLight = v;
			if (!(ambPerc < 1f))
			{
				ambPerc = -1f;
			}
		}
	}
}
