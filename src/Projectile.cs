/*
 * Flies in a straight line toward where target was at Awake, moving speed units each physics step.
 */
using UnityEngine;
using System;

[Serializable]
public class Projectile : MonoBehaviour {
 public Transform target;
 public float speed = 2;
 private Vector3 dir;
 
 public void Awake() {
  dir = Vector3.Normalize(target.position - transform.position);
 }
 
 public void FixedUpdate() {
  transform.position = transform.position + speed*dir;
 }
}
