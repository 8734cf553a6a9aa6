/*
 * Drives the clock boss's moving parts through Tweener components found by scene path in Start:
 * two mouth pieces slide apart and together, and two gear panels rise to release gears. After
 * Activate, Update alternates the mouth every 3 seconds. Every move is relative to the current
 * position, so opens and closes must alternate to keep the pieces in range. FireGears must be run
 * as a coroutine.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class ClockBoss : MonoBehaviour {
 private Tweener mouthPiece1;
 private Tweener mouthPiece2;
 private Tweener gearPanel1;
 private Tweener gearPanel2;
 public Transform gearTemplate;
 /// <summary>
 /// Starts true so the CloseMouth call in Start matches it; OpenMouth and CloseMouth keep it in
 /// step with the pieces.
 /// </summary>
 private bool mouthOpen = true;
 private float mouthTimeStamp = 0;
 private bool started = false;
 
 public void Start() {
  GameObject part = null;
  part = GameObject.Find("Clock Monster/Mouthpiece1");
  mouthPiece1 = (Tweener)part.GetComponent(typeof(Tweener));
  part = GameObject.Find("Clock Monster/Mouthpiece2");
  mouthPiece2 = (Tweener)part.GetComponent(typeof(Tweener));
  part = GameObject.Find("Clock Monster/GearPanel1");
  gearPanel1 = (Tweener)part.GetComponent(typeof(Tweener));
  part = GameObject.Find("Clock Monster/GearPanel2");
  gearPanel2 = (Tweener)part.GetComponent(typeof(Tweener));
  CloseMouth();
 }
 
 public void Update() {
  if(started != true) return;
  // mouthTimeStamp starts at 0, so once more than 3 seconds of game time have passed, the first
  // toggle comes on the first frame after Activate.
  if(Time.time > mouthTimeStamp + 3) {
   mouthTimeStamp = Time.time;
   if(mouthOpen) CloseMouth();
   else OpenMouth();
  }
 }
 
 public void Activate() {
  if(started == true) return;
  started = true;
 }
 
 public void OpenMouth() {
  mouthPiece1.MoveTo(mouthPiece1.transform.position + new Vector3(0, 1.25f, 0), 1, Ease.None); 
  mouthPiece2.MoveTo(mouthPiece2.transform.position + new Vector3(0, -1.25f, 0), 1, Ease.None); 
  mouthOpen = true;
 }
 
 public void CloseMouth() {
  // Closing takes 0.5 seconds, half the opening time, over the same 1.25 units each way.
  mouthPiece1.MoveTo(mouthPiece1.transform.position + new Vector3(0, -1.25f, 0), 0.5f, Ease.None); 
  mouthPiece2.MoveTo(mouthPiece2.transform.position + new Vector3(0, 1.25f, 0), 0.5f, Ease.None);  
  mouthOpen = false;
 }
 
 public IEnumerator FireGears() {
  gearPanel1.MoveTo(gearPanel1.transform.position + new Vector3(0, 1, 0), 0.5f, Ease.None); 
  gearPanel2.MoveTo(gearPanel2.transform.position + new Vector3(0, 1, 0), 0.5f, Ease.None); 
  yield return new WaitForSeconds(0.5f);
  
  var pos1 = gearPanel1.transform.position + new Vector3(0, -1, 0);
  // A fixed z of 0.001 places each gear at the same depth whatever the panel's z.
  pos1.z = 0.001f;
  Instantiate(gearTemplate, pos1, transform.rotation);
  
  var pos2 = gearPanel2.transform.position + new Vector3(0, -1, 0);
  pos2.z = 0.001f;
  Instantiate(gearTemplate, pos2, transform.rotation);
  
  // Then the panels drop the same 1 unit they rose, returning to their start.
  yield return new WaitForSeconds(0.5f);
  
  gearPanel1.MoveTo(gearPanel1.transform.position + new Vector3(0, -1, 0), 0.5f, Ease.None); 
  gearPanel2.MoveTo(gearPanel2.transform.position + new Vector3(0, -1, 0), 0.5f, Ease.None); 
 }
}
