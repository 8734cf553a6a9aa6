/*
 * Pushes non-kinematic rigidbodies on pushLayers that the character walks into. It ignores mostly
 * downward hits and sets the body's horizontal velocity to the move direction times pushPower
 * times the character's speed, capped at walkSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformerPushBodies : MonoBehaviour {
	public float pushPower = 0.5f;
	public LayerMask pushLayers = -1;
	private PlatformerController controller;

	public void Start() {
		controller = (PlatformerController)GetComponent(typeof(PlatformerController));
	}

	public void OnControllerColliderHit(ControllerColliderHit hit) {
		var body = hit.collider.attachedRigidbody;
		
		// no rigidbody
		if (body == null || body.isKinematic) return;

		var bodyLayerMask = 1 << body.gameObject.layer;
		if ((bodyLayerMask & pushLayers.value) == 0) return;
		if (hit.moveDirection.y < -0.3) return;

		body.velocity = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z) * pushPower * Mathf.Min(controller.GetSpeed(), controller.movement.walkSpeed);
	}
}
