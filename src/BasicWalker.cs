/*
 * Walks an enemy left or right along the surface under it, turning back when something other than
 * the player blocks the way. FixedUpdate casts two rays down to test for ground, applies gravity
 * when neither hits, and stores the slope's normal in moveNormal. Update then walks along that
 * normal and tilts toward it. dir and the sign of localScale.x are flipped together, so the sprite
 * faces the walking direction.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class BasicWalker : MonoBehaviour {
 public float walkSpeed = 0.2f;
 /// <summary>
 /// Walking direction, 1 or -1; Start flips the sprite once when it is 1.
 /// </summary>
 public int dir = 1;
 public float groundedDistance = 0.5f;
 public bool flyer = false;
 public bool turn = true;
 public bool doRoll = false;
 public Vector3 rollAmount = new Vector3(0, 0, 2);
 public float gravityScale = 0.25f;
 public bool rotateToNormal = true;
 /// <summary>
 /// Minimum normal.y for a hit surface to count as a walkable slope; steeper surfaces such as walls
 /// leave moveNormal pointing straight up.
 /// </summary>
 private float climbableSlope = 0.6f;
 public Vector3 moveNormal = new Vector3(0, 1, 0);
 
 private AnimationManager2D anim;
 
 // Use this for initialization
 public void Start () {
  anim = (AnimationManager2D)GetComponent(typeof(AnimationManager2D));
   if(dir == 1) {
       var flippedX = transform.localScale.x*-1;
       var scale = transform.localScale;
       scale.x = flippedX;
       transform.localScale = scale;
   }
 }
 
 // Update is called once per frame
 public void Update () {
  if(CanMoveDir()) {
   float moveAmount = dir*walkSpeed*Time.deltaTime;
   // Rotates the normal by -90 degrees to get the ground tangent: a flat normal (0,1,0) gives
   // (1,0,0), so dir 1 walks toward +x.
   Vector3 moveDirection = new Vector3(moveNormal.y, (moveNormal.x*-1))*moveAmount;
    transform.position = transform.position + moveDirection;
  
    if(rotateToNormal) {
    Quaternion startRotation = transform.rotation; 
    transform.LookAt(transform.position + moveNormal);
    Vector3 newRotation = transform.rotation.eulerAngles;
    // LookAt aims the forward axis along the normal; its pitch plus 90 becomes the roll about z,
    // and Slerp eases toward it at rate 10 per second instead of snapping.
    Quaternion endRotation = Quaternion.Euler(new Vector3(0, 0, newRotation.x + 90));
    float rotSpeed = 10.0f;
    transform.rotation =  Quaternion.Slerp(startRotation, endRotation, Time.deltaTime * rotSpeed);
   }
  } else if(turn) {
   dir *= -1;
   var flippedX = transform.localScale.x*-1;
   var scale = transform.localScale;
   scale.x = flippedX;
   transform.localScale = scale;
  }
 }
 
 public void Die() {
  var dead = true;
 }
 
 public void FixedUpdate () {
  var grounded = IsOnGround();
  if(!flyer && !grounded) DoGravity();
  if(doRoll) transform.Rotate(rollAmount*(dir*-1));
 }
 
 public void DoGravity() {
  transform.position = transform.position + -Vector3.up*gravityScale;
 }
 
 public bool IsOnGround() {
  RaycastHit hit = new RaycastHit();
  // Layer 2 is Unity's built-in Ignore Raycast layer; inverting the bit lets the rays hit every
  // other layer.
  var mask = 1 << 2;
  float colWidth = 0;
  float groundWidth = 0.2f; // Distance to edge of player for ray tracing. 
  mask = ~mask;
  
  Debug.DrawRay(transform.position - Vector3.up*colWidth - Vector3.right*groundWidth, ((-Vector3.up)*groundedDistance), Color.red);
  Debug.DrawRay(transform.position - Vector3.up*colWidth + Vector3.right*groundWidth, ((-Vector3.up)*groundedDistance), Color.red);
  // Reset every physics step, so moveNormal keeps a slope only while a ray hits it.
  moveNormal = new Vector3(0f, 1f, 0f);
  // Rays start 0.2 left and right of centre; the left one is tried first and the right only if it
  // misses, so the walker stays grounded while either edge is over ground.
  if(Physics.Raycast(transform.position - Vector3.up*colWidth - Vector3.right*groundWidth, -Vector3.up, out hit, groundedDistance, mask)) {
   // Ignore walls...
   if(hit.normal.y >= climbableSlope) {
    moveNormal = hit.normal;
   }
   var distance = hit.distance;
   return true;
  } else if(Physics.Raycast(transform.position - Vector3.up*colWidth + Vector3.right*groundWidth, -Vector3.up, out hit, groundedDistance, mask)) {
   if(hit.normal.y >= climbableSlope) {
    moveNormal = hit.normal;
    }
   var distance = hit.distance; 
   return true;
  } else {
   return false;
  } 
 }
 
 public bool CanMoveDir() {
  RaycastHit hit = new RaycastHit();
  var infront = 1 << 2;
  infront = ~infront;
  float raycastDist = 0;
  // E.g. a scale of 2 or -2 gives a 1.5 unit look-ahead.
  float checkDist = Mathf.Abs(transform.localScale.x)*0.75f; // Abs of target area
  var direction = 1;
  // direction ends as -dir, so the ray along -Vector3.right*direction points toward +x when dir is
  // 1, the way the walker moves.
  direction = direction * -1;
  GameObject ohit = null;
  direction *= dir;
  
  Debug.DrawRay(transform.position - Vector3.right*direction*raycastDist, ((-Vector3.right)*checkDist*direction), Color.red);
  if(Physics.Raycast(transform.position - Vector3.right*direction*raycastDist, -Vector3.right*direction, out hit, checkDist, infront)) { 
   ohit = hit.collider.gameObject;
   if(ohit && ohit.tag != "Player") return false;
  }
  return true;
 }
}
