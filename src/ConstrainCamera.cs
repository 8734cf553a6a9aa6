/*
 * Clamps the main camera's x and y position to the area of this object's BoxCollider each frame
 * and leaves z alone. LateUpdate runs after every Update, so the clamp applies after other scripts
 * have moved the camera that frame.
 */
using UnityEngine;

[System.Serializable]
public class ConstrainCamera : MonoBehaviour {

	private BoxCollider boxCollider;
	
	public void Awake () {
		boxCollider = (BoxCollider)GetComponent(typeof(BoxCollider));
		// As a trigger the box only marks the area and does not collide with anything.
		boxCollider.isTrigger = true;
	}
	
	public void LateUpdate () {
		Camera cam = Camera.main;
		
		// The bounds use position, center and size only, ignoring scale and rotation: position.x
		// 10, center.x 0 and size.x 20 give minX 0 and maxX 20.
		float minX = transform.position.x + boxCollider.center.x - boxCollider.size.x/2;
		float maxX = transform.position.x + boxCollider.center.x + boxCollider.size.x/2;
		float minY = transform.position.y + boxCollider.center.y - boxCollider.size.y/2;
		float maxY = transform.position.y + boxCollider.center.y + boxCollider.size.y/2;
		
		if (cam.transform.position.x < minX) {
			Vector3 position = cam.transform.position;
			position.x = minX;
			cam.transform.position = position;
		}
			
		if (cam.transform.position.y < minY) {
			Vector3 position = cam.transform.position;
			position.y = minY;
			cam.transform.position = position;
		}
		
		if (cam.transform.position.x > maxX) {
			Vector3 position = cam.transform.position;
			position.x = maxX;
			cam.transform.position = position;
		}
			
		if (cam.transform.position.y > maxY) {
			Vector3 position = cam.transform.position;
			position.y = maxY;
			cam.transform.position = position;
		}
	}
}
