/*
 * Relays a player's entry into the trigger volume to every target as a SendMessage call, so
 * targets need no shared script type, only methods named Activate, Deactivate or the custom
 * message. The mode picks which message goes out on enter, and OnWhileInTrigger also sends
 * Deactivate on exit. triggeredOnce and toggledOn carry state between calls, so a once-only
 * trigger stops reacting after its first counted use.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

// SEND MESSAGE IS USED INSTEAD OF GETSCRIPT.

[Serializable]
public class ActivationTrigger : MonoBehaviour {
 public Transform[] targets = new Transform[1];
 public ActivationMode mode = ActivationMode.Activate; 
 public string customMessage;
 public bool triggerOnlyOnce = true;
 
 private bool triggeredOnce = false;
 /// <summary>
 /// Flips after each Toggle entry, so the first entry sends Activate, the second Deactivate, and so
 /// on.
 /// </summary>
 private bool toggledOn = false;
 
 public void Update () {
 
 }
 
 public void OnTriggerExit(Collider col) {
  if(!this.enabled) return;
  if(triggerOnlyOnce && triggeredOnce) return;
  if(col.gameObject.tag == "Player" && mode == ActivationMode.OnWhileInTrigger) {
   var i = 0;
   for(i = 0; i < targets.Length; i++) {
    var go = targets[i].gameObject;
    go.SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);
   }
   // For OnWhileInTrigger the one allowed use is counted here on exit rather than on enter, so a
   // once-only trigger still gets to send its Deactivate.
   if(triggerOnlyOnce) triggeredOnce = true;
  }
 }
 
 public void OnTriggerEnter(Collider col) {
  if(!this.enabled) return;
  if(triggerOnlyOnce && triggeredOnce) return;
  if(col.gameObject.tag == "Player") {
   var i = 0;
   for(i = 0; i < targets.Length; i++) {
    var go = targets[i].gameObject;
    // DontRequireReceiver lets targets without a matching method be skipped rather than raising an
    // error.
    if(mode == ActivationMode.Activate || mode == ActivationMode.OnWhileInTrigger) go.SendMessage("Activate",  SendMessageOptions.DontRequireReceiver);
    else if(mode == ActivationMode.Deactivate) go.SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);
    else if(mode == ActivationMode.Toggle) go.SendMessage(toggledOn ? "Deactivate" : "Activate", SendMessageOptions.DontRequireReceiver);
    else if(mode == ActivationMode.Custom && customMessage != null) go.SendMessage(customMessage,  SendMessageOptions.DontRequireReceiver);
   }
   if(mode == ActivationMode.Toggle) toggledOn = !toggledOn;
   if(triggerOnlyOnce && mode != ActivationMode.OnWhileInTrigger) triggeredOnce = true;
  }
 }

 public void OnDrawGizmos()
 {
  Gizmos.DrawIcon(transform.position, "Enemy Spawn.tiff");
 }
}
