/*
 * Shades this object's renderer and its direct children's renderers gray by z position, darker the
 * farther z is from 0 with the default fields, unless customValue or customAlpha override the
 * shade or alpha.
 */
using UnityEngine;

[System.Serializable]
public class DistanceFade : MonoBehaviour {
public float bgClose = 0;
public float bgFar = 15;
public float fgFar = 0;
public float fgClose = -8f;

/// <summary>
/// A negative value means unused, so the depth-based shade and full alpha apply.
/// </summary>
public float customValue = -1f;
public float customAlpha = -1f;

public void SetColorForTransform(Transform trans) {
	if (trans.renderer) {
		float value;
		if (customValue < 0) {
			float z = trans.position.z;
			if (z >= 0) {
				// With the defaults, z 7.5 gives 1 - 7.5/15 - 0.1 = 0.4, z -4 gives 1 - (-4)/(-8)
				// - 0.1 = 0.4, and z 0 gives 0.9.
				value = 1 - ((z - bgClose) / bgFar) - 0.1f;
			} else {
				value = 1 - ((z - fgFar) / fgClose) - 0.1f;
			}
		} else {
			value = customValue;
		}
		
		Color diffuse = new Color();
			diffuse.r = value;
			diffuse.g = value;
			diffuse.b = value;
		if (customAlpha < 0) {
			diffuse.a = 1.0f;
		} else {
			diffuse.a = customAlpha;
		}
		
		trans.renderer.material.color = diffuse;
	}
}

public void Update () {
	SetColorForTransform(transform);
	
	// Only direct children are visited here; deeper descendants are not.
	for (int i = 0; i < transform.childCount; i++) {
		Transform o = null;
		
		o = transform.GetChild(i);
		SetColorForTransform(o);
	}
}
}
