/*
 * Shifts the main texture offset by scrollPower per second each frame, dropping the z component.
 */
using UnityEngine;

[System.Serializable]
public class ScrollingTexture : MonoBehaviour {
public Vector3 scrollPower = new Vector3 (10, 0);

public void Update() {
   renderer.material.SetTextureOffset ("_MainTex", renderer.material.GetTextureOffset ("_MainTex") + (Vector2)(scrollPower * Time.deltaTime));
}
}
