/*
 * Each frame eases the object toward the target plus offset and shake, moving only along the
 * chosen axes. When leadPlayer is set and the target is tagged Player, the goal is also pushed
 * ahead by the player's horizontal speed.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TrackAxis : MonoBehaviour
{
	public Vector3 offset;

	public Transform target;

	public float lerpMult;

	public bool leadPlayer;

	public Vector3 shakeOffset;

	public Axis axis;

	public Axis distanceAxis;

	public TrackAxis()
	{
		offset = new Vector3(0f, 1f, 0f);
		lerpMult = 4f;
		shakeOffset = new Vector3(0f, 0f, 0f);
		axis = Axis.X;
		distanceAxis = Axis.X;
	}

	public void Update()
	{
		Vector3 position = base.transform.position;
		if (target)
		{
			Vector3 lead = new Vector3(0f, 0f, 0f);
			if (leadPlayer && target.tag == "Player")
			{
				// Reads movement.velocity.x from the target's PlatformerController by late-bound
				// property lookups; a velocity.x of 3 puts the goal 3 units further along x.
				object velocityX = RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(target.GetComponent(typeof(PlatformerController)), "movement"), "velocity"), "x");
				lead.x = RuntimeServices.UnboxSingle(velocityX);
			}
			Vector3 goal = target.transform.position + offset + lead + shakeOffset;
			// Axes outside the chosen mode are copied from the current position so they stay put;
			// any other mode lets all three follow.
			if (axis == Axis.X)
			{
				goal.y = position.y;
				goal.z = position.z;
			}
			else if (axis == Axis.Y)
			{
				goal.x = position.x;
				goal.z = position.z;
			}
			else if (axis == Axis.Z)
			{
				goal.x = position.x;
				goal.y = position.y;
			}
			else if (axis == Axis.XY)
			{
				goal.z = position.z;
			}
			else if (axis == Axis.YZ)
			{
				goal.x = position.x;
			}
			else
			{
				if (axis == Axis.XZ)
				{
					goal.y = position.y;
				}
			}
			// Each frame closes the fraction deltaTime times lerpMult of the gap: at 60 fps with
			// lerpMult 4, about 6.7 percent.
			base.transform.position = Vector3.Lerp(base.transform.position, goal, Time.deltaTime * lerpMult);
		}
	}

	public void Main()
	{
	}
}
