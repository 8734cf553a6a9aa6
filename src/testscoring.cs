/*
 * On each Pop press, logs and sets PlayerData's fruit counts to random values: apples 0 to 9,
 * bananas 0 to 7, cherries 0 to 4.
 */
using UnityEngine;
using System;

[Serializable]
public class testscoring : MonoBehaviour {
 // Update is called once per frame
 public void Update () {
  if(Input.GetButtonDown("Pop")) { 
   Debug.Log("pop");
   PlayerData.apples = UnityEngine.Random.Range(0, 10);
   PlayerData.bananas = UnityEngine.Random.Range(0, 8);
   PlayerData.cherries = UnityEngine.Random.Range(0, 5);
  }
 }
}
