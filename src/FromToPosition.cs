/*
 * Starts a looping localPosition tween on the required Tweener after introDelay seconds. The
 * object snaps to from only if initImmediate is set; otherwise the tween starts wherever the
 * object is.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class FromToPosition : MonoBehaviour {

	public Vector3 from;
	public Vector3 to;
	public float time = 1;
	public Ease ease = Ease.None;
	public Axis axis = Axis.XYZ;
	public int loops = 0;

	public bool initImmediate = false;
	public float introDelay = 0;
	
	public IEnumerator Start() {
		
		Tweener tw = (Tweener)GetComponent(typeof(Tweener));
		
		if (initImmediate) transform.localPosition = from;
		yield return new WaitForSeconds(introDelay);
		// These settings are applied after the delay, just before the tween starts.
		tw.isLocal = true;
		tw.axis = axis;
		tw.MoveToLoop(to, time, ease, loops);
		
	}
	
   public void Main() {
   }
}
