/*
 * Animates Camera.main's field of view from its current value to a target over a set time. Lerp
 * starts a tween and Update advances it, and fovTimer at -1 means idle.
 */
using UnityEngine;

[System.Serializable]
public class LerpFOV : MonoBehaviour {
public float fovTarget = 60;
private float fovStart;
private float fovTimer = -1f;
private float fovTime;
private Ease fovEase = Ease.None;

public void Lerp(float fovTo, float timePeriod, Ease ease) {
	fovStart = Camera.main.fieldOfView;
	fovTarget = fovTo;
	fovTime = timePeriod;
	fovEase = ease;
	fovTimer = 0.0f;
}

public void Update () {
	// Lerp on the FOV
	if (fovTimer >= 0) {
		// fovTimer is progress from 0 to 1. It is clamped to 1 so the last frame lands on
		// fovTarget, and reset to -1 only after that value is written.
		fovTimer += Time.deltaTime / fovTime;
	
		if (fovTimer >= 1.0f) {
			fovTimer = 1.0f;
		}
	
		Camera.main.fieldOfView = (fovTarget - fovStart) * Interpolation.Lerp(fovTimer, fovEase) + fovStart;
	
		if (fovTimer >= 1.0f) {
			fovTimer = -1f;
		}
	}
}
}
