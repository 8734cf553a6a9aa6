/*
 * Kills the player on contact, and when the player's checkpoint index equals the water's step
 * count, lowers the water one step through MoveTo.Deactivate.
 */
using UnityEngine;
using System;

[Serializable]
public class RisingWater : MonoBehaviour {
 public MoveTo water;
 
 public void OnTriggerEnter(Collider other) {
  if(other.gameObject.tag == "Player") {
   var data = (PlatformerController)other.gameObject.GetComponent("PlatformerController");
   var anchor = (CheckPoint)(data.spawnPoint.GetComponent(typeof(CheckPoint)));
   var index = anchor.index;
   if(index == water.activations) water.Deactivate();
   other.SendMessage("Die");
  }
 }
 
 public void Update() {
 
 }
}
