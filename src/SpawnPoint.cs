/*
 * Draws the named icon at this object's position in the editor Scene view.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPoint : MonoBehaviour {

      public void OnDrawGizmos() {
           Gizmos.DrawIcon(transform.position, "Player Icon.tif");
   		
      }
      public void Main() {
      }
}
