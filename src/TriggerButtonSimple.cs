/*
 * Reports a click when inputButton goes down (or up, if onDown is false) while the pointer is over
 * this object's collider. It does so by sending OnButtonClicked, with itself as argument, to this
 * object and its parents.
 */
using UnityEngine;

[System.Serializable]
public class TriggerButtonSimple : MonoBehaviour {

   public string inputButton = "Fire1";
   
   private bool  isOver = false;
   
   public bool onDown = true;
   
   public void Active() {
      isOver = false;
   }
   
   
   public void OnMouseEnter() {
      isOver = true;
   }
   
   public void OnMouseExit() {
      isOver = false;
   }
   

   
   public void Update() {
      if (((onDown && Input.GetButtonDown(inputButton)) || (!onDown && Input.GetButtonUp(inputButton)))) {
         if (isOver) SendMessageUpwards("OnButtonClicked", this, SendMessageOptions.DontRequireReceiver);
      }
   }
   
      public void Main() {
      }
}
