/*
 * Plays a list of relative moves one step per Activate and undoes the latest step per Deactivate,
 * through the required Tweener.
 */
using UnityEngine;
using System;

[Serializable]
public class MoveToData {
  public Vector3 moveTo = new Vector3(0, 0, 0);
  public Vector3 rotateTo = new Vector3(0, 0, 0);
  public float time = 3;
  public Ease moveEase = Ease.InOutSin;
  public Ease rotationEase = Ease.InOutSin;
}

[Serializable]
[RequireComponent(typeof(Tweener))]
public class MoveTo : MonoBehaviour {
 public MoveToData[] moves = new MoveToData[1];

 private Tweener tweener;
 /// <summary>
 /// Position before the latest applied step, restored by Deactivate.
 /// </summary>
 private Vector3 lastPos;
 
 [HideInInspector]
 public int activations = 0;

 public void Start() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
  lastPos = transform.position;
 }
 
 public void Update() {
 }

 public void Activate() {
  // Steps past the end of moves, and calls while a tween is still running, are ignored.
  if(this.activations < moves.Length && !tweener.IsMoving() && !tweener.IsRotating()) {
   lastPos = transform.position;
   var move = moves[activations];
   var moveComplete = true;
   tweener.MoveTo(transform.position + move.moveTo, move.time, move.moveEase);
   // rotateTo is an absolute rotation, unlike moveTo, which is added to the current position.
   var endRot = Quaternion.Euler(move.rotateTo);
   tweener.RotateTo(endRot, move.time, move.rotationEase);
   activations++;
  }
 }
 
 public void Deactivate() {
  if(this.activations > 0) {
   tweener.MoveStop();
   tweener.RotateStop();
   activations--;
   transform.position = lastPos;
   // Steps lastPos back one more move: after moves A and B, Deactivate restores the pre-B position
   // and sets lastPos to that minus A, the start.
   if(this.activations > 0) lastPos -= moves[activations - 1].moveTo;
  }
 }
}
