/*
 * Pressing Pop shows a message with mat in the object tagged HelpBox, and pressing Jump hides it,
 * both through late-bound calls to PopUp and Hide.
 */
using UnityEngine;
using System;
using UnityScript.Lang; // -=[ Part of dynamic typing prelabel.

[Serializable]
public class testhelpbox : MonoBehaviour {
 public Material mat;

 
 // Update is called once per frame
 public void Update () {
  if(Input.GetButtonDown("Pop")) UnityRuntimeServices.Invoke(GameObject.FindWithTag("HelpBox").GetComponent("HelpBox"), "PopUp", new object[]{"Press X to Poop.", true, mat}, typeof(MonoBehaviour));
  if(Input.GetButtonDown("Jump")) UnityRuntimeServices.Invoke(GameObject.FindWithTag("HelpBox").GetComponent("HelpBox"), "Hide", new object[]{}, typeof(MonoBehaviour));
 }
}
