/*
 * A component with no members, holding only a note that marks it as a template.
 */
using UnityEngine;

[System.Serializable]
public class InterpolatorBase : MonoBehaviour {

/*
	DO NOT USE , TEMPLATE FOR INTERP SCRIPT
*/

   public void Main() {
   }
}
