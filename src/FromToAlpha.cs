/*
 * After introDelay seconds, starts a looping alpha tween on the required Tweener, optionally
 * forcing the material's alpha to from first. Without initImmediate, from is not used.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class FromToAlpha : MonoBehaviour {

	public float from = 0;
	public float to = 1;
	public float useTime = 1;
	
	public Ease ease = Ease.InOutSin;
	public int loops = 0;
	
	public bool initImmediate = false;
	public float introDelay = 0;
	
	public IEnumerator Start() {
		
		Tweener tw = (Tweener)GetComponent(typeof(Tweener));
	
		if (initImmediate) {
			Color c = renderer.material.color;
			c.a = from;
			renderer.material.color = c;
		}//init
		
		// Seeds the tween's current value from the material, so the loop starts from the alpha now
		// on screen.
		tw.alpha.vv = renderer.material.color.a;
		yield return new WaitForSeconds(introDelay);
		tw.alpha.MoveToLoop(to, useTime, ease, loops);
	}
	
      public void Main() {
      }
}
