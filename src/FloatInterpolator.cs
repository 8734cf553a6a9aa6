/*
 * Eases a single float, vv, from a start value toward a target over a set time, and must be driven
 * by calling Update once per frame. MoveTo starts from the current vv, MoveFromTo sets the start
 * first, and MoveToLoop adds back-and-forth repeats. Interpolation.Lerp turns progress into the
 * eased fraction.
 */
using UnityEngine;

[System.Serializable]
public class FloatInterpolator  {

	public float vv = 0;//set
	
	private float t = 0;
	private float time = 0;

	private float v1 = 0;
	private float v2 = 0;
	
	Ease ease = Ease.None;
	
	int loop = 0;
	
	public  void SetValue(float v) {
		vv = v;
	}
	
	public  float GetValue() {
	   return vv;
   }

	public  void MoveTo(float useValue , float useTime, Ease ease ) {
		v1 = vv;
		v2 = useValue;
		t = 0;
		time = useTime;	
		this.ease = ease;	
		loop = 0;
	}//

	public  void MoveFromTo(float startValue, float useValue , float useTime, Ease ease ) {
	   vv = startValue;
		v1 = startValue;
		v2 = useValue;
		t = 0;
		time = useTime;	
		this.ease = ease;	
		loop = 0;
	}//

	public  void MoveStop() {
		time = 0;
	}//
	
	public  void MoveToLoop(float useValue , float useTime, Ease ease, int loops ) {
		v1 = vv;
		v2 = useValue;
		t = 0;
		time = useTime;	
		this.ease = ease;	
		loop = loops;
	}//move to loop
	
	public  bool IsMoving() {
		return (time > 0);		
	}

	public  void  Update() {
		if (time > 0 ) {
			// Progress is normalized by duration: with time 2 and a 0.5 second frame, t rises by
			// 0.25. Going from 0 to 10 with no easing, vv becomes 2.5.
			t += (Time.deltaTime) * (1/time);
			if (t > 1) t = 1;		
			vv = ((v2 - v1) * Interpolation.Lerp(t, ease)) + (v1);		
			if (t == 1) {
				// Each repeat restarts from the end value back to v1, so the value moves back and
				// forth. With loops 2 there are three passes in all, and -1 repeats without end.
				if (loop > 0 ) {
					loop--;
					this.MoveToLoop(v1, time, ease, loop);
				} else if ( loop == -1 ) {
					this.MoveToLoop(v1, time, ease, loop);	
				} else {
					t = 0;
					time = 0;						
				}
			}
		}		
	}
	
      public  void  Main() {
      }
}
