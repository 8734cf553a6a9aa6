/*
 * Each frame snaps the object to the target plus offset, keeping only the chosen axis in motion.
 * It then measures the gap to the target along a second axis and writes that gap into the main
 * camera's PostProcessing depth-of-field options, along with a fixed spread and focal range. The
 * move must come first, because the measurement reads the new position.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TrackAxisDOF : MonoBehaviour
{
	public float fovFactor;

	public float fovToSubFrom;

	public Vector3 offset;

	public Transform target;

	public Axis axis;

	public Axis distanceAxis;

	public TrackAxisDOF()
	{
		fovFactor = 30f;
		fovToSubFrom = 60f;
		offset = new Vector3(0f, 1f, 0f);
		axis = Axis.X;
		distanceAxis = Axis.X;
	}

	public void Update()
	{
		// The position from before the snap is kept so the held axes can be restored.
		Vector3 position = base.transform.position;
		// There is no smoothing: the object jumps straight to the goal.
		base.transform.position = target.transform.position + offset;
		float distance = 0f;
		// Only X, Y and Z are handled; any other mode leaves all three axes on the target plus
		// offset. Each axis goes through a copy because transform.position returns a Vector3
		// value.
		if (axis == Axis.X)
		{
			Vector3 moved = base.transform.position;
			moved.y = position.y;
			base.transform.position = moved;
			moved = base.transform.position;
			moved.z = position.z;
			base.transform.position = moved;
		}
		else if (axis == Axis.Y)
		{
			Vector3 moved = base.transform.position;
			moved.x = position.x;
			base.transform.position = moved;
			moved = base.transform.position;
			moved.z = position.z;
			base.transform.position = moved;
		}
		else if (axis == Axis.Z)
		{
			Vector3 moved = base.transform.position;
			moved.x = position.x;
			base.transform.position = moved;
			moved = base.transform.position;
			moved.y = position.y;
			base.transform.position = moved;
		}
		// If the measured axis follows the target, the gap is just that offset component: the
		// defaults X and X give the absolute value of offset.x. Along a held axis, the gap grows
		// as the target moves away. Any other axis leaves it at 0.
		if (distanceAxis == Axis.X)
		{
			distance = Mathf.Abs(base.transform.position.x - target.transform.position.x);
		}
		else if (distanceAxis == Axis.Y)
		{
			distance = Mathf.Abs(base.transform.position.y - target.transform.position.y);
		}
		else
		{
			if (distanceAxis == Axis.Z)
			{
				distance = Mathf.Abs(base.transform.position.z - target.transform.position.z);
			}
		}
		float spread = 0.4f;
		// The options value is read, one field is set, and PropagateValueTypeChanges writes it
		// back into the component's depthOfFieldOptions member. Each of the three settings repeats
		// this read, set and write-back.
		object spreadComponent = Camera.main.GetComponent(typeof(PostProcessing));
		object spreadOptions = RuntimeServices.GetProperty(spreadComponent, "depthOfFieldOptions");
		RuntimeServices.SetProperty(spreadOptions, "spread", spread);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
		{
			new UnityRuntimeServices.MemberValueTypeChange(spreadComponent, "depthOfFieldOptions", spreadOptions)
		});
		float focalRange = 2.5f;
		object rangeComponent = Camera.main.GetComponent(typeof(PostProcessing));
		object rangeOptions = RuntimeServices.GetProperty(rangeComponent, "depthOfFieldOptions");
		RuntimeServices.SetProperty(rangeOptions, "focalRange", focalRange);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
		{
			new UnityRuntimeServices.MemberValueTypeChange(rangeComponent, "depthOfFieldOptions", rangeOptions)
		});
		// The focal distance takes the gap measured this frame.
		object distanceComponent = Camera.main.GetComponent(typeof(PostProcessing));
		object distanceOptions = RuntimeServices.GetProperty(distanceComponent, "depthOfFieldOptions");
		RuntimeServices.SetProperty(distanceOptions, "focalDistance", distance);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1]
		{
			new UnityRuntimeServices.MemberValueTypeChange(distanceComponent, "depthOfFieldOptions", distanceOptions)
		});
	}

	public void Main()
	{
	}
}
