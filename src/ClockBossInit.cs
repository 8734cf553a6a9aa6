/*
 * Runs the clock boss intro as a coroutine: it drops DestroQuad, opens the boss's mouth, switches
 * the music, freezes the player in Idle, pulls the camera back and raises the monster. It then
 * hands control back and enables the boss, its ChronieTrigger and the saw's Wiggle. Calls go
 * through UnityRuntimeServices and RuntimeServices, which look up members by name at run time, so
 * a renamed member fails only when this runs. Waits of 1.2 and then 6 seconds let the tweens
 * finish between steps.
 */
using System.Collections;
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class ClockBossInit : MonoBehaviour {
 public IEnumerator Activate() {
  var clockQuad = GameObject.Find("DestroQuad");
  var gameCam = GameObject.Find("Main Camera");
  var tracker = (TrackManager)GameObject.Find("Main Camera/Audio").GetComponent(typeof(TrackManager));
  // Checked before anything moves, so a missing quad stops the intro with nothing changed.
  if(!clockQuad) throw new Exception("Error: ClockBoss init error, missing quad!");
  UnityRuntimeServices.Invoke(clockQuad.GetComponent(typeof(Tweener)), "MoveTo", new object[]{(clockQuad.transform.position + new Vector3(0, -10, 0)), 1f, Ease.InSin}, typeof(MonoBehaviour));
  // clockQuad is reused for each object found next; from here it holds the monster.
  clockQuad = GameObject.Find("Clock Monster");
  if(!clockQuad) throw new Exception("Error: Clock monster not found!");
  UnityRuntimeServices.Invoke(clockQuad.GetComponent(typeof(ClockBoss)), "OpenMouth", new object[]{}, typeof(MonoBehaviour));
  yield return new WaitForSeconds(1.2f);
  tracker.Play("Loud", 3);
  var player = GameObject.FindWithTag("Player");
  UnityRuntimeServices.Invoke(player.GetComponent(typeof(AnimationManager2D)), "PlayAnimation", new object[]{"Idle"}, typeof(MonoBehaviour));
  // Disabling PlatformerController stops player input for the 6 second sequence; it is re-enabled
  // before the boss starts.
  RuntimeServices.SetProperty(player.GetComponent(typeof(PlatformerController)), "enabled", false);
  
  // The camera's Tweener is switched to the Z axis for its 4 unit pull-back over 4 seconds.
  RuntimeServices.SetProperty(gameCam.GetComponent(typeof(Tweener)), "axis", Axis.Z);
  UnityRuntimeServices.Invoke(gameCam.GetComponent(typeof(Tweener)), "MoveTo", new object[]{(gameCam.transform.position + new Vector3(0, 0, -4)), 4f, Ease.OutSin}, typeof(MonoBehaviour));
  UnityRuntimeServices.Invoke(clockQuad.GetComponent(typeof(Tweener)), "MoveTo", new object[]{(clockQuad.transform.position + new Vector3(0, 40, 0)), 6f, Ease.InOutSin}, typeof(MonoBehaviour));
  yield return new WaitForSeconds(6);
  
  
  RuntimeServices.SetProperty(player.GetComponent(typeof(PlatformerController)), "enabled", true);
  UnityRuntimeServices.Invoke(clockQuad.GetComponent(typeof(ClockBoss)), "Activate", new object[]{}, typeof(MonoBehaviour));
  clockQuad = GameObject.Find("Clock Monster/ChronieTrigger");
  RuntimeServices.SetProperty(clockQuad.GetComponent(typeof(ActivationTrigger)), "enabled", true);
  clockQuad = GameObject.Find("ClockMonsterSaw");
  RuntimeServices.SetProperty(clockQuad.GetComponent(typeof(Wiggle)), "enabled", true);
 }
}
