using UnityEngine;
using System;

[Serializable]
public class SpawnTracker : MonoBehaviour {
 public Spawner spawner;
 public int index;
 
 // Update is called once per frame
 public void Update () {
 
 }
 
 public void Die() {
  if(spawner) spawner.SpawnDied(index);
 } 
}
