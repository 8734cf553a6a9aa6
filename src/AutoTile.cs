/*
 * Sets a renderer's main texture tiling from its object's local scale, so the texture repeats once
 * per horizontalSize or verticalSize units of scale instead of stretching. At runtime Update
 * writes the tiling into renderer.material every frame. In the editor OnDrawGizmos writes it into
 * a private copy of the shared material, built once and kept in newMat, then assigns that copy to
 * the renderer.
 */
using UnityEngine;

[System.Serializable]
public class AutoTile : MonoBehaviour {
public bool doHorizontal = true;
public bool doVertical = true;

/// <summary>
/// These are scale units per texture repeat: localScale.x 4 with horizontalSize 2 gives a tiling of
/// 2, and zero gives infinite tiling.
/// </summary>
public float horizontalSize = 1.0f;
public float verticalSize = 1.0f;

private Material newMat = null;
private bool doSetInEditor = true;

public void Awake () {

}

public void Update () {
	if (doHorizontal) {
		float newScaleX = transform.localScale.x / horizontalSize;
		Vector2 newTexScaleX = renderer.material.mainTextureScale;
			newTexScaleX.x = newScaleX;
		renderer.material.mainTextureScale = newTexScaleX;
	}
	if (doVertical) {
		float newScaleY = transform.localScale.y / verticalSize;
		Vector2 newTexScaleY = renderer.material.mainTextureScale;
			newTexScaleY.y = newScaleY;
		renderer.material.mainTextureScale = newTexScaleY;
	}
}


public void OnDrawGizmos() {
	if (doSetInEditor) {
		// The copy is made once and reused on every later gizmo draw, so edits go to it rather
		// than to the shared material asset.
		if (!newMat)
			newMat = new Material(renderer.sharedMaterial);
	
		if (doHorizontal) {
			float newScaleX = transform.localScale.x / horizontalSize;
			Vector2 newTexScaleX = newMat.mainTextureScale;
				newTexScaleX.x = newScaleX;
			newMat.mainTextureScale = newTexScaleX;
		} else {
			// With an axis turned off, that axis takes the shared material's tiling back, undoing
			// a scaled value left in the copy.
			float oldTexScaleX = renderer.sharedMaterial.mainTextureScale.x;
			Vector2 newTexOldScaleX = newMat.mainTextureScale;
				newTexOldScaleX.x = oldTexScaleX;
			newMat.mainTextureScale = newTexOldScaleX;
		}
		
		if (doVertical) {
			float newScaleY = transform.localScale.y / verticalSize;
			Vector2 newTexScaleY = newMat.mainTextureScale;
				newTexScaleY.y = newScaleY;
			newMat.mainTextureScale = newTexScaleY;
		} else {
			float oldTexScaleY = renderer.sharedMaterial.mainTextureScale.y;
			Vector2 newTexOldScaleY = newMat.mainTextureScale;
				newTexOldScaleY.y = oldTexScaleY;
			newMat.mainTextureScale = newTexOldScaleY;
		}
		
		renderer.material = newMat;
	}
}
}
