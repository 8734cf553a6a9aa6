/*
 * Spins the three clock hands every physics step, at 1, 3 and 6 degrees per step for the hour,
 * minute and second hands. Activate, a coroutine, stops them, eases each to a fixed angle with a
 * bounce, holds for 12 seconds, tells theSwitch to deactivate and resumes spinning.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class ClockManager : MonoBehaviour {
 public Switch theSwitch;
 
 private bool spinning = true;
 private Tweener hourHand;
 private Tweener secondHand;
 private Tweener minuteHand;
 
 public void Start() {
  GameObject hand = null;
  hand = GameObject.Find("ClockParts/ClockHourHand");
  hourHand = (Tweener)hand.GetComponent(typeof(Tweener));
  hand = GameObject.Find("ClockParts/ClockSecondHand");
  secondHand = (Tweener)hand.GetComponent(typeof(Tweener));
  hand = GameObject.Find("ClockParts/ClockMinuteHand");
  minuteHand = (Tweener)hand.GetComponent(typeof(Tweener));
 }
 
 public void Update() {
 } 
 
 public void FixedUpdate() {
  if(spinning) {
   hourHand.transform.Rotate(new Vector3(0, 0, -1));
   minuteHand.transform.Rotate(new Vector3(0, 0, -3));
   secondHand.transform.Rotate(new Vector3(0, 0, -6));
  }
 }
 
 public IEnumerator Activate() {
  // Ignored while stopped, so repeated activations during the 12 second hold don't restart it.
  if(spinning) {
   spinning = false;
   hourHand.RotateTo(Quaternion.Euler(0, 0, 180), 2, Ease.OutBounce);
   secondHand.RotateTo(Quaternion.Euler(0, 0, 270), 2, Ease.OutBounce);
   minuteHand.RotateTo(Quaternion.Euler(0, 0, 272), 2, Ease.OutBounce);
   yield return new WaitForSeconds(12);
   if(theSwitch) theSwitch.StartCoroutine(theSwitch.Deactivate());
   spinning = true;
  }
 }
}
