/*
 * Maps normalized progress theTime, expected in 0..1, to an eased fraction, which
 * FloatInterpolator scales between its start and end values. The start is fixed at b=0, change at
 * c=1 and duration at d=1, so every formula yields 0 at the start and 1 at the end. Any ease not
 * listed, including None, returns theTime unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Interpolation  {

	public float time = 0;

	public static float  Lerp(float theTime, Ease ease)  {
		// "static" version of Lerp for internal use in FloatInterpolator class
		float s = 1.70158f;
		float t = theTime;
		float b = 0;
		float c = 1;
		float d = 1;
		float period = 0.3f;
		float amplitude = 0;
		float shift = 0;
		
		float t1 = (t/d);
		float	return_ = 0;
		if (ease == Ease.InQuad) {
			// At t=0.5, InQuad gives 0.25 and OutQuad gives 0.75.
			return_= c*t1*t1 + b;
		} else if (ease == Ease.OutQuad) {
			return_= -c *t1*(t1-2) + b;
		} else if (ease == Ease.InOutQuad) {
			t1 /= d/2;
			if (t1 < 1) return_ = c/2 * (t1 * t1) + b;
			else {
				return_ = -c/2 * (((t1-1) * ((t1-1) - 2)) - 1) + b;
			}
		} else if (ease == Ease.InSin) {
			// At t=0.5, InSin gives about 0.29 and InOutSin gives exactly 0.5.
			return_ = (-c) * Mathf.Cos(t/d * (Mathf.PI/2)) + c + b;
		} else if (ease == Ease.OutSin) {
			return_ = c * Mathf.Sin(t/d * (Mathf.PI/2)) + b;
		} else if (ease == Ease.InOutSin) {
			return_ = -c/2 * (Mathf.Cos(Mathf.PI*t/d) - 1) + b;
		} else if (ease == Ease.InBounce) {
			// InBounce mirrors OutBounce in time and value, so its bounces come at the start.
			return_ = c - Lerp((d-t), Ease.OutBounce) + b;
		} else if (ease == Ease.OutBounce) {		
			t1 /= d;
			// OutBounce is built from four parabolic pieces, each touching 1 at its peak. At t=1
			// the last piece gives 7.5625*(0.125/2.75)² + 0.984375 = 1.
			if ((t1) < (1/2.75f)) {
				return_ = c*(7.5625f*t1*t1) + b;
			} else if (t1 < (2/2.75f)) {
				t1 -= (1.5f/2.75f);
				return_ = c*(7.5625f*t1*t1 + 0.75f) + b;
			}	else if (t1 < (2.5f/2.75f)) {
				t1 -= (2.25f/2.75f);
				return_ = c*(7.5625f*t1*t1 + 0.9375f) + b;
			} else {
				t1 -= ((2.625f)/2.75f);
				return_ = c*(7.5625f*t1*t1 + 0.984375f) + b;
			}
		} else if (ease == Ease.InOutBounce) {
			// The first half plays InBounce on doubled time scaled to 0..0.5, and the second half
			// plays OutBounce scaled to 0.5..1.
			if (t < d/2) return_ = (Lerp(t*2, Ease.InBounce)) * 0.5f + b;
			else return_ = (Lerp((t*2 -d), Ease.OutBounce)) * 0.5f + c*0.5f + b;
		} else if (ease == Ease.InCirc) {
			t1 /= d;
			return_ = (-c) * (Mathf.Sqrt(1 - t1*t1) - 1) + b;
		} else if (ease == Ease.OutCirc) {
			t1 = (t1/d)-1;
			return_ = c * Mathf.Sqrt(1 - t1*t1) + b;
		} else if (ease == Ease.InOutCirc) {
			t1 /= d/2;
			if (t1 < 1) return_ = (-c)/2 * (Mathf.Sqrt(1 - t1*t1) - 1) + b;
			else {
				t1 -= 2;
				return_ = c/2 * (Mathf.Sqrt(1 - t1*t1) + 1) + b;
			}
		} else if (ease == Ease.InExpo) {
			// Without this special case, t=0 would give 2^-10, about 0.001, not 0. At t=0.5 the
			// result is 2^-5 = 0.03125.
			return_ = (t != 0) ? c * Mathf.Pow(2, 10 * (t/d - 1)) + b : b;
		} else if (ease == Ease.OutExpo) {
			// The t==d case returns exactly 1, because the formula alone stops short of it.
			return_ = (t != d) ? c * (-Mathf.Pow(2, -10 * t/d) + 1) + b : b + c;
		} else if (ease == Ease.InOutExpo) {
			if (t == 0) return_ = b;
			else {
				if (t == d) return_ = b + c;
				else {
					t1 /= d/2;
					if (t1 < 1) return_ = c/2 * Mathf.Pow(2, 10 * (t1 - 1)) + b;
					else return_ = c/2 * (-Mathf.Pow(2, -10 * --t1) + 2) + b;
				}
			}
		} else if (ease == Ease.InCubic) {
			t1 /= d;
			return_ = c*t1*t1*t1 + b;
		} else if (ease == Ease.OutCubic) {
			t1 = (t1/d)-1;
			// At t=0.5, t1 is -0.5, so OutCubic gives 1 - 0.125 = 0.875.
			return_ = c*(t1*t1*t1 + 1) + b;
		} else if (ease == Ease.InOutCubic) {
			t1 /= d/2;
			if (t1 < 1) return_ = c/2*t1*t1*t1 + b;
			else {
				t1 -= 2;
				return_ = c/2*(t1*t1*t1 + 2) + b;
			}
		} else if (ease == Ease.InBack) {
			t1 /= d;
			// Back eases overshoot: InBack at t=0.2 gives 0.04*(2.70158*0.2 - 1.70158), about
			// -0.046, so the eased value briefly passes the start.
			return_ = c * t1 * t1 * ((s + 1) * t1 - s) + b;
		} else if (ease == Ease.OutBack ) {
			t1 = (t1/d)-1;
			return_ = c * (t1*t1 * ((s + 1) * t1 + s) + 1) + b;
		} else if (ease == Ease.InOutBack) {
			// s is scaled by 1.525 once, to about 2.59, for either half.
			t1 /= d / 2;
			s = s * 1.525f;
			if (t1 < 1) return_ = c/2 * (t1 * t1 * (((s)+1) * t1 - s)) + b;
			else {
				t1 -= 2;
				return_ = c / 2 * (t1 * t1 * (((s)+1) * t1 + s) + 2) + b;
			}
		} else if (ease == Ease.InElastic) {		
			if (t == 0) return_ = b;
			else if (t == 1) return_ = b + c;
			else {
				// amplitude starts at 0, so this branch always runs: amplitude 1 and shift 0.075. The curve
				// is then a sine of wavelength 0.3 whose size grows as 2^(10(t-1)) and reaches 1 at the end.
				if (amplitude == 0 || amplitude < Mathf.Abs(c)) {
					amplitude = c;
					shift = period/4;
				} else {
					shift = period/(2*Mathf.PI) * Mathf.Asin (c/amplitude);
				}
				t1 -= 1;
				return_ = -(amplitude*Mathf.Pow(2,10 * t1) * Mathf.Sin( (t1*(d)-shift)*(2*Mathf.PI)/period )) + b;
			}
		} else if (ease == Ease.OutElastic) {
		
			if (t == 0) return_ = b;
			else if (t == 1) return_ = b + c;
			else  {
				period = (d)*0.3f;
				amplitude = c;
				shift = period/4;
				// With period 0.3 and shift 0.075, this is a sine about 1 that starts at 0, dies away as
				// 2^(-10t) and settles at 1.
				return_ = amplitude*Mathf.Pow(2,-10*t) * Mathf.Sin( (t*(d)-shift)*(2*Mathf.PI)/period ) + c + b;
			}
		} else if (ease == Ease.InOutElastic) {
			t1 /= d/2;
			if (t1 == 0) return_ = b;
			else if ((t1) == 2) return_ = b + c;
			else {
				// Doubled time is used here; the end checks on t1 are 0 and 2, and the wave length
				// is 0.45.
				period = (d)*(0.3f*1.5f);
				amplitude = c;
				shift = period/4;
				t1 -= 1;
				if (t1 < 0) return_ = -0.5f*(amplitude*Mathf.Pow(2,10 * t1) * Mathf.Sin( (t1*(d)-shift)*(2*Mathf.PI)/period )) + b;
				else {
					return_ = amplitude*Mathf.Pow(2,-10 * t1) * Mathf.Sin( (t1*(d)-shift)*(2*Mathf.PI)/period )*0.5f + c + b;
				}
				
			}
		} else {
			return_ = theTime;
		}
		
		return return_;
		
	}//lerp


      public void Main() {
      }
}
