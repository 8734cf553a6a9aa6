using UnityEngine;

[System.Serializable]
public class S3DV {
    // Keep these in sync with the shaders!
	public static float eyeDistance = 0.035f;
	public static float focalDistance = 6.5f;
}
