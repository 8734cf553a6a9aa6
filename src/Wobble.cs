/*
 * On start, sets the object's Z angle to z-range and has the required Tweener rotate it in a loop
 * toward z+range.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Wobble : MonoBehaviour
{
    private Tweener tweener;
	public float range=16f;
	public Ease ease=Ease.InOutSin;
    public float time=1f;
	public bool useStartRotation=true;
	public bool isLocal=true;

    public void Start()
    {
		float z=0;
		// With useStartRotation off, the swing centres on 0; e.g. z=10 and range 16 give -6 to 26.
		if(useStartRotation)z=transform.rotation.eulerAngles.z;
        tweener = GetComponent(typeof(Tweener)) as Tweener;
        tweener.isLocal = isLocal;
		if(isLocal)transform.localRotation=Quaternion.Euler(0,0,z-range);
		else transform.rotation=Quaternion.Euler(0,0,z-range);
        tweener.RotateToLoop(Quaternion.Euler(0,0,z+range), time, ease, -1);
    }

    public void Update()
    {
    }
}
