/*
 * Every frame, sets the material's main texture offset from total elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class ScrollTexture : MonoBehaviour {

	// Scrolls the texture on the renderer
	// The texture must be wrapped, vertically.
	
	public float scrollSpeed = 0.5f; // speed in texture offset, per second
	public Vector2 offset = new Vector2(1,0); // default movement is horiztonal 
	public void Update() {
		// Elapsed time is used, not a per-frame step: at Time.time 4 with speed 0.5 and direction
		// (1,0), the offset is (2,0).
		float offsetAmount = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = offset* offsetAmount;
	}
   public void Main() {
   }
}
