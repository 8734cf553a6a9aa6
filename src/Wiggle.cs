/*
 * On start, drives a looping move on the required Tweener: offset is scaled by range, the object
 * jumps to the negative end, and the Tweener moves it toward the positive end.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Wiggle : MonoBehaviour
{
    private Tweener tweener;
	public float range=16f;
	public Ease ease=Ease.InOutSin;
    public float time=1f;
	public Vector3 offset=new Vector3(0f,1f,0f);
	public int loops=-1;
	public Axis axis=Axis.XYZ;

    public void Start()
    {
		// Scales offset in place, so with the defaults (0,1,0) and 16 the offset becomes (0,16,0).
		offset*=range;
		Vector3 to = new Vector3(transform.localPosition.x+offset.x, transform.localPosition.y+offset.y, transform.localPosition.z+offset.z);
		Vector3 from = new Vector3(transform.localPosition.x-offset.x, transform.localPosition.y-offset.y, transform.localPosition.z-offset.z);
        tweener = GetComponent(typeof(Tweener)) as Tweener;
		tweener.axis = axis;
        // Starting at from makes the span twice the offset, e.g. y from -16 to 16 around 0.
        transform.localPosition=from;
        tweener.isLocal = true;
        tweener.MoveToLoop(to, time, ease, loops);
    }

    public void Update()
    {
    }
}
