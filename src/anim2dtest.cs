/*
 * On each Fire1 press, plays the next animation on the target's AnimationManager2D through
 * late-bound calls, cycling with currAnim modulo GetLength.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang; // -=[ Part of dynamic typing prelabel.

[Serializable]
public class anim2dtest : MonoBehaviour {
 public Transform target;
 
 private int currAnim = 0;
 
 // Update is called once per frame
 public void Update () {
  if(Input.GetButtonDown("Fire1")) {
   object anim;
   anim = target.GetComponent("AnimationManager2D");
   if(!RuntimeServices.ToBool(anim)) throw new Exception("Error: NO MBAROMBAEO");
   // E.g. with 3 animations, successive presses play indices 0, 1, 2, 0; false goes in as the
   // second PlayAnimation argument.
   UnityRuntimeServices.Invoke(anim, "PlayAnimation", new object[]{RuntimeServices.InvokeBinaryOperator("op_Modulus", currAnim, RuntimeServices.Invoke(anim, "GetLength", new object[0])), false}, typeof(MonoBehaviour));
   currAnim++;
  }
 }
}
