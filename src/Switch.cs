/*
 * Swings the object between a z angle of 70 (off) and 290 (on). Start snaps to the angle that
 * matches `on` without tweening. Activate and Deactivate tween through the Tweener and set `on`
 * after waiting out the tween time; if the switch is already in the requested state, they only set
 * the flag.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Tweener))]
public class Switch : MonoBehaviour {
	
	Tweener tweener;
	
	public Ease ease = Ease.InOutSin;
	public float time = 1.0f;
	
	public bool  isLocal = true;
	
	public bool  on = false;
	
	public void Start () {
		int a;
		
		if (on) {
			a = 290;
			var rotation = transform.rotation;
			
			var euler = rotation.eulerAngles;
			euler.z = a;
			rotation.eulerAngles = euler;
			transform.rotation = rotation;
			
		} else {
			a = 70;
			var rotation = transform.rotation;
			
			var euler = rotation.eulerAngles;
			euler.z = a;
			rotation.eulerAngles = euler;
			transform.rotation = rotation;
		}
		
		tweener = (Tweener)GetComponent(typeof(Tweener));
		tweener.isLocal = isLocal;
	}
	
	public IEnumerator Activate () {
		if (!on) {
			// The target rotation has x and y at 0, whereas Start keeps the existing x and y.
			tweener.RotateTo(Quaternion.Euler(0, 0, 290), time, ease);
			yield return new WaitForSeconds(time);
		}
		
		on = true;
	}
	
	public IEnumerator Deactivate () {
		if (on) {
			tweener.RotateTo(Quaternion.Euler(0, 0, 70), time, ease);
			yield return new WaitForSeconds(time);
		}
		
		on = false;
	}
}
