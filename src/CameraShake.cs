/*
 * Shakes a camera for shakeTime seconds after Activate by writing a random offset into the
 * camera's TrackAxis, which applies it. Start must find that TrackAxis before Update or Deactivate
 * use it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class CameraShake : MonoBehaviour {
 public Vector3 shakeMagnitude = new Vector3(1, 1, 0);
 public float interval = 0.1f;
 public Camera cam;
 public float shakeTime = 5;

 private float lastInterval = 0;
 private float shakeLeft = 0;
 private bool shaking = false;
 private TrackAxis ta;

 public void Activate() {
  shaking = true;
  shakeLeft = shakeTime;
 }
 
 public void Deactivate() {
  shaking = false;
  ta.shakeOffset = new Vector3(0, 0, 0);
 }

 public void Start() {
  ta = (TrackAxis)cam.GetComponent(typeof(TrackAxis));
 }

 public void Update() {
  if (!shaking) return;
  // A new offset is drawn once every interval seconds, not every frame.
  if((interval + lastInterval) < Time.time) {
   var negMul = (UnityEngine.Random.value>0.5f)?1:-1;
   // Camera's offsets are handled in the camera's trackaxis script.
   if(!ta) throw new System.Exception("Error: No trackaxis script on given camera "+name);
   // Each axis is -m + 2m*r with r in [0,1], so a magnitude of 1 gives an offset between -1 and 1;
   // z stays 0 by default.
   ta.shakeOffset = new Vector3(shakeMagnitude.x*-1 + (2 * shakeMagnitude.x * UnityEngine.Random.value), shakeMagnitude.y*-1 + (2 * shakeMagnitude.y * UnityEngine.Random.value), shakeMagnitude.z*-1 + (2 * shakeMagnitude.z * UnityEngine.Random.value));
   lastInterval = Time.time;
  }
  shakeLeft -= Time.deltaTime;
  if(shakeLeft <= 0) Deactivate(); // Stop shaking. The parent should activate it anyway if needed...
 }
}
