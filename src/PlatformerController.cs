/*
 * Drives a CharacterController-based platformer character. Each frame, Update turns horizontal
 * input into a smoothed speed, applies gravity and buffered jumps, moves the controller, and then
 * derives velocity, landing and animation from the result. A jump press is stored as a timestamp.
 * ApplyJumping launches only while grounded and within jump.timeout, and the DidJump message,
 * which this component receives itself, records the jump start. Steep-slope contacts reported by
 * OnControllerColliderHit start a four-frame counter that adds a push along the slope. The Spawn
 * coroutine resets state, moves the character to spawnPoint, tweens the camera back to its
 * starting depth, and withholds control briefly.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("2D Platformer/Platformer Controller")]
public class PlatformerController : MonoBehaviour {
	/// <summary>
	/// Read through CanControl; when false, horizontal, run and jump input are ignored, but gravity
	/// and movement still run.
	/// </summary>
	public bool canControl = true;
	public bool enableZLock = true;
	/// <summary>
	/// Depth the character is pinned to in FixedUpdate while enableZLock is set, and on every
	/// spawn.
	/// </summary>
	public float zLock = 0f;
	public Transform spawnPoint;
	/// <summary>
	/// When true, Update still computes moveDistance but never calls controller.Move.
	/// </summary>
	public bool disableControllerMove = false;
	public bool doSlopeCode = false;
	/// <summary>
	/// A contact counts as a steep slope when its normal y lies between slopeNormalYMin and
	/// slopeNormalYMax; 0.5 means surfaces at 60 degrees or steeper.
	/// </summary>
	public float slopeNormalYMax = 0.5f;
	public float slopeNormalYMin = 0f;
	public float slopeSpeed = 2f;
	public int checkPointIndex = -1;
	/// <summary>
	/// When set, the character is tilted about z by twice its horizontal velocity, e.g. 3 units per
	/// second gives 6 degrees.
	/// </summary>
	public bool goodTimes = true;
	/// <summary>
	/// Frame countdown set to 4 on a steep contact and decremented at the end of each Update, so
	/// slope handling survives brief contact gaps.
	/// </summary>
	private int onHighSlope = 0;
	private Vector3 slopeNormal;
	private bool animatingJump = false;
	private Vector3 spawnPointOffset = new Vector3(0, 1.5f, 0);
	public PlatformerControllerMovement movement;
	public PlatformerControllerJumping jump;
	public Tweener tweener;
	private CharacterController controller;
	private Transform activePlatform;
	private Vector3 activeLocalPlatformPoint;
	private Vector3 activeGlobalPlatformPoint;
	private Vector3 lastPlatformVelocity;
	private AnimationManager2D anim;
	private bool areEmittersOn = false;
	/// <summary>
	/// Camera depth captured in Start; each spawn tweens the camera back to it.
	/// </summary>
	private float toZ = 7f;
	private float animDir;
	private PopController pop;
	private bool falling = false;
	/// <summary>
	/// Accumulates while airborne without jumping; only after 0.1 s counts as falling, so small
	/// drops don't play Fall.
	/// </summary>
	private float fallTimer = 0f;
	public bool flipOnStart = false;

	public void Start() {
		anim = (AnimationManager2D)GetComponent("AnimationManager2D");
		tweener = (Tweener)GetComponent(typeof(Tweener));
		// Initial facing is the transform's forward axis.
		movement.direction = transform.TransformDirection(new Vector3(0, 0, 1));
		animDir = movement.direction.x;
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		pop = (PopController)GetComponent("PopController");
		Camera cam = (Camera)GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera));
		toZ = cam.transform.position.z;
		if (flipOnStart) {
			var fh = transform.localScale.x * - 1;
			Vector3 newScale = transform.localScale;
			newScale.x = fh;
			transform.localScale = newScale;
		}
		StartCoroutine(Spawn(false, true));
	}

	public void Spawn() {
		StartCoroutine(Spawn(true, false));
	}

	public void FlipH(bool fh) {
		if (fh) if (transform.localScale.x > 0) {
			var newFH = transform.localScale.x * - 1;
			Vector3 newScale = transform.localScale;
			newScale.x = newFH;
			transform.localScale = newScale;
		}
		if (!fh) if (transform.localScale.x < 0) {
			var newFH = transform.localScale.x * - 1;
			Vector3 newScale = transform.localScale;
			newScale.x = newFH;
			transform.localScale = newScale;
		}
	}

	/// <summary>
	/// Zeroes motion and jump state, places the character 1.5 above spawnPoint at zLock, and keeps
	/// control off for 0.25 s, or 0.75 s after a non-first spawn.
	/// </summary>
	public System.Collections.IEnumerator Spawn(bool extra, bool firstSpawn) {
	 	movement.direction.x = 0;
		movement.direction.y = 0;
		transform.rotation = Quaternion.identity;
		gameObject.layer = (int)PaperMoonLayers.MG;
		jump.jumping = false;
		movement.verticalSpeed = 0;
		movement.speed = 0;
		if (anim) anim.PlayAnimation("Idle");
		if (spawnPoint) transform.position = spawnPoint.position + spawnPointOffset;
		Vector3 newPos = transform.position;
		newPos.z = zLock;
		transform.position = newPos;
		disableControllerMove = false;
		enableZLock = true;
		canControl = false;
		tweener.MoveStop();
		tweener.RotateStop();
		Camera cam = (Camera)GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera));
		// The camera snaps to z -4, then its Tweener moves it on z back to toZ with duration 3 and
		// sine ease-in-out.
		int newCamZ = -4;
		Vector3 newCampPos = cam.transform.position;
		newCampPos.z = newCamZ;
		cam.transform.position = newCampPos;
		((Tweener)cam.GetComponent(typeof(Tweener))).axis = Axis.Z;
		((Tweener)cam.GetComponent(typeof(Tweener))).MoveTo(new Vector3(0, 0, toZ), 3, Ease.InOutSin);
		PopController pc = (PopController)GetComponent(typeof(PopController));
		pc.SetState(PopControllerState.None);
		yield return new WaitForSeconds(0.25f);
		if (spawnPoint) {
			CheckPoint chkPnt = (CheckPoint)spawnPoint.GetComponent(typeof(CheckPoint));
			// The checkpoint's coroutine runs on the CheckPoint itself, so it is tied to that
			// object's lifetime.
			if (chkPnt) chkPnt.StartCoroutine(chkPnt.Spawn());
		}
		if (!firstSpawn) {
			yield return new WaitForSeconds(0.5f);
		}
		canControl = true;
		// Cleared only after the waits, which keeps animation and tilt suspended until control
		// returns.
		pop.spawning = false;
		yield break;
	}

	public void Die() {
		StartCoroutine(Spawn(true, false));
	}

	/// <summary>
	/// Direction changes only when the raw axis exceeds 0.1, so releasing input keeps the last
	/// facing. Speed lerps toward walkSpeed or runSpeed (Fire2) by speedSmoothing·deltaTime; for
	/// example, 10 at 60 fps closes a sixth of the gap each frame.
	/// </summary>
	public void UpdateSmoothedMovementDirection()
	{
		float h = Input.GetAxisRaw("Horizontal");

		if (!CanControl())
			h = 0; // clear out controls

		movement.isMoving = Mathf.Abs(h) > 0.1f;

		if (movement.isMoving)
			movement.direction = new Vector3(h, 0, 0);

		float curSmooth = movement.speedSmoothing * Time.deltaTime;
		float targetSpeed = Mathf.Min(Mathf.Abs(h), 1f);

		if (movement.enableRunning && Input.GetButton("Fire2") && CanControl())
			targetSpeed *= movement.runSpeed;
		else
			targetSpeed *= movement.walkSpeed;

		movement.speed = Mathf.Lerp(movement.speed, targetSpeed, curSmooth);

		if (controller.isGrounded)
			movement.hangTime = 0f;
		else
		{
			// While airborne, inAirVelocity keeps growing in the input's sign until Update zeroes
			// it on landing.
			movement.hangTime += Time.deltaTime;
			if (movement.isMoving)
				movement.inAirVelocity += new Vector3(Mathf.Sign(h), 0, 0) * Time.deltaTime * movement.inAirControlAcceleration;
		}
	}

	public void FixedUpdate() {
		if (enableZLock) {
			Vector3 newPos = transform.position;
			newPos.z = zLock;
			transform.position = newPos;
		}
	}

	public void ApplyJumping()
	{
		// Blocks a new jump for repeatTime after the last one.
		if (jump.lastTime + jump.repeatTime > Time.time) return;
		// The press recorded in Update must be younger than timeout; DidJump sets lastButtonTime
		// to -10, so one press launches only once.
		if (controller.isGrounded
		    && jump.enabled
		    && Time.time < jump.lastButtonTime + jump.timeout)
		{
			// v = sqrt(2gh): height 1 with gravity 20 gives about 6.32.
			movement.verticalSpeed = CalculateJumpVerticalSpeed(jump.height);
			SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}

	public bool CanControl () 
	{
		return canControl;
	}

	/// <summary>
	/// Runs before ApplyJumping in Update; if it ran after, the grounded branch would overwrite the
	/// launch speed.
	/// </summary>
	public void ApplyGravity()
	{
		bool jumpButton = Input.GetButton("Jump");
		if (!CanControl()) jumpButton = false;

		if (jump.jumping && !jump.reachedApex && movement.verticalSpeed <= 0)
		{
			jump.reachedApex = true;
			SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
		}
		// While rising with jump held, gravity is skipped until extraHeight above the jump start
		// or a ceiling contact, so longer presses go higher.
		if ( jump.jumping && movement.verticalSpeed > 0 && jumpButton && (transform.position.y < jump.lastStartHeight + jump.extraHeight) && !IsTouchingCeiling())
			return;
		else
		{
			if (controller.isGrounded)
				movement.verticalSpeed = movement.gravity * -1 * Time.deltaTime;
			else
				movement.verticalSpeed -= movement.gravity * Time.deltaTime;
			movement.verticalSpeed = Mathf.Max(movement.verticalSpeed, movement.maxFallSpeed*-1);
		}
	}

	public float CalculateJumpVerticalSpeed(float targetJumpHeight) {
		return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
	}

	public void DidJump() {
		jump.jumping = true;
		jump.reachedApex = false;
		jump.lastTime = Time.time;
		jump.lastStartHeight = transform.position.y;
		jump.lastButtonTime = -10;
	}

	public void DidLand() {
		if (anim) anim.PlayAnimation("Land", false, 0);
	}

	/// <summary>
	/// Child emitters are toggled only when the state changes; they are on while rising during a
	/// jump.
	/// </summary>
	public void UpdateEffects() {
		var wasEmittersOn = areEmittersOn;
		areEmittersOn = jump.jumping && movement.verticalSpeed > 0f;
		if (wasEmittersOn != areEmittersOn) {
			foreach (ParticleEmitter a in GetComponentsInChildren(typeof(ParticleEmitter))) {
				a.emit = areEmittersOn;
			}
		}
	}

	public void Update() {
		// The press is buffered only when controllable and not on a steep slope.
		if (Input.GetButtonDown("Jump") && CanControl() && onHighSlope == 0) jump.lastButtonTime = Time.time;

		UpdateSmoothedMovementDirection();

		if (controller.isGrounded) fallTimer = 0f;

		if (anim && !pop.spawning) {
			if (jump.jumping) {
				if (!jump.reachedApex) {
					// The Jump and JumpEnd pair starts once per jump; animatingJump resets only on
					// the ground.
					if (!animatingJump)
					{
						anim.PlayAnimation("Jump", false, 0);
						anim.QueueAnimation("JumpEnd");
					}
					animatingJump = true;
					
				} else {
					if (!anim.IsAnimating("Fall")) anim.PlayAnimation("Fall");
				}
			} else {
				if (!controller.isGrounded) {
					if(fallTimer < 0.1f)
						fallTimer += Time.deltaTime;
					else
					{
						falling = true;
						if (!anim.IsAnimating("Fall")) anim.PlayAnimation("Fall");
					}
				} else if (movement.isMoving) {
					animatingJump = false;
					if (!anim.IsAnimating("Walk") && !anim.IsAnimating("Land")) anim.PlayAnimation("Walk");
				} else {
					animatingJump = false;
					if (!anim.IsAnimating("Land") && !anim.IsAnimating("Idle")) anim.PlayAnimation("Idle");
				}
			}
		}

		// Keeps scale x opposite in sign to direction x: moving right with scale 1 flips it to -1.
		if ((movement.direction.x < 0 && transform.localScale.x < 0) || (movement.direction.x > 0 && transform.localScale.x > 0)) {
			var newFH = transform.localScale.x * - 1;
			Vector3 newScale = transform.localScale;
			newScale.x = newFH;
			transform.localScale = newScale;
		}
			
		ApplyGravity();
		ApplyJumping();

		activePlatform = null;
		Vector3 oldPosition = transform.position;

		Vector3 moveDistance = movement.direction * movement.speed +
			new Vector3(0, movement.verticalSpeed, 0) +
				movement.inAirVelocity;
		moveDistance *= Time.deltaTime;
		
		if (disableControllerMove) {
		} else {
			if (onHighSlope > 0) {
				// Input pushing into the slope is cancelled, and the normal rotated 90 degrees
				// (-y, x) is added as a tangent scaled by slopeSpeed.
				if (!(Mathf.Sign(slopeNormal.x) == Mathf.Sign(moveDistance.x))) moveDistance.x = 0;
				Vector3 temp = slopeNormal;
				temp.x = slopeNormal.y * -1;
				temp.y = slopeNormal.x;
				temp *= slopeSpeed * Time.deltaTime;
				moveDistance += temp;
			}
			movement.collisionFlags = controller.Move(moveDistance);
			// On a ceiling hit, upward speed is cleared, the apex is marked, and lastTime is
			// refreshed so repeatTime delays the next jump.
			if (movement.collisionFlags == CollisionFlags.Above) {
				if (movement.verticalSpeed > 0.1f) movement.verticalSpeed = 0f;
				jump.reachedApex = true;
				jump.lastTime = Time.time;
			}
		}
		// Measured from the actual displacement, so it reflects collisions.
		movement.velocity = (transform.position - oldPosition) / Time.deltaTime;

		if (goodTimes && !pop.spawning) {
			var newRot = movement.velocity.x * 2;
			Quaternion q = transform.rotation;
			Vector3 euler = q.eulerAngles;
			euler.z = newRot;
			q.eulerAngles = euler;
			transform.rotation = q;
		}

		// Moving platform support
		if (activePlatform != null) {
			activeGlobalPlatformPoint = transform.position;
			activeLocalPlatformPoint = activePlatform.InverseTransformPoint(transform.position);
		}

		// DidLand is sent once per landing, whether from a jump or from a fall longer than 0.1 s.
		if (controller.isGrounded) {
			movement.inAirVelocity = Vector3.zero;
			if (jump.jumping) {
				jump.jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
				Vector3 jumpDir = movement.direction * movement.speed + movement.inAirVelocity;
				if (jumpDir.sqrMagnitude > 0.01f)
					movement.direction = jumpDir.normalized;
			} else if (falling) {
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
				falling = false;
			}
		}

		UpdateEffects();

		if (onHighSlope > 0) onHighSlope -= 1;
	}

	public void OnControllerColliderHit(ControllerColliderHit hit) {
		var hgo = hit.collider.gameObject;
		if (hgo.GetComponent("Dangerous") && !pop.spawning) {
			pop.StartCoroutine(pop.DoDeath(Danger.DangerousEnemy));
		}

		// doSlopeCode checking, gotcha
		if (doSlopeCode) if (hit.normal.y <= slopeNormalYMax) if (hit.normal.y >= slopeNormalYMin) {
			// Starts the four-frame slope countdown and keeps this normal for the push in Update.
			onHighSlope = 4;
			slopeNormal = hit.normal;
		}
	}

	public float GetSpeed () {
		return movement.speed;
	}

	public Vector3 GetVelocity () {
		return movement.velocity;
	}

	public bool IsMoving () {
		return movement.isMoving;
	}

	public bool IsJumping () {
		return jump.jumping;
	}

	public bool IsTouchingCeiling () {
		// True for any contact above during the last Move.
		return (movement.collisionFlags & CollisionFlags.CollidedAbove) != 0;
	}

	public Vector3 GetDirection () {
		return movement.direction;
	}

	public float GetHangTime () {
		return movement.hangTime;
	}

	public void Reset () {
		// Unity calls Reset when the component is added or reset in the editor.
		gameObject.tag = "Player";
	}
	
	public void SetControllable(bool controllable){
		canControl = controllable;
	}

}

[Serializable]
public class PlatformerControllerMovement {
	public float walkSpeed = 3.0f;
	public float runSpeed = 6.0f;
	public bool enableRunning = true;
	public float inAirControlAcceleration = 1.0f;
	public float gravity = 20.0f;
	public float maxFallSpeed = 20.0f;
	public float speedSmoothing = 10.0f;
	public Vector3 direction = Vector3.zero;
	public float speed = 0.0f;
	public float verticalSpeed = 0.0f;
	public Vector3 inAirVelocity = Vector3.zero;
	public Vector3 velocity = Vector3.zero;
	public bool isMoving = false;
	public CollisionFlags collisionFlags;
	public float hangTime = 0.0f;
}

[Serializable]
public class PlatformerControllerJumping {
	public bool enabled = true;
	public float height = 1.0f;
	public float extraHeight = 1.0f;
	public float timeout = 0.15f;
	public float repeatTime = 0.05f;
	public bool jumping = false;
	public bool reachedApex = false;
	public float lastTime = -1.0f;
	public float lastStartHeight = 0.0f;
	// Far in the past, so no press counts as made before the first frame.
	public float lastButtonTime = -10.0f;
}
