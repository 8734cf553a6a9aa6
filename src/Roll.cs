/*
 * Rotates the object by `amount` degrees every physics step. With onlyIfPopped, it rotates only
 * while its Poppable is in the MG layer.
 */
using UnityEngine;

public class Roll : MonoBehaviour {
	
	public Vector3 amount = new Vector3 (0,0,2);
	public bool onlyIfPopped = false;
	
	// Update is called once per frame
	public void FixedUpdate () {
		if (onlyIfPopped) {
			Poppable poppable = (Poppable)GetComponent(typeof(Poppable));
			
			// An object without a Poppable never rotates in this mode.
			if (poppable && poppable.GetCurrentPopLayer() == PopLayer.MG)
				transform.Rotate(amount);
		} else {
			transform.Rotate(amount);
		}
	}
}
