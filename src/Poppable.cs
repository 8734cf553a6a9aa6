/*
 * Moves an object between three depth layers when it is popped, tweening its local z and setting
 * its rendering layer to match. The current layer comes from popState: In selects inPopLayer and
 * Out selects outPopLayer. Start registers the object with PopManager, snaps it to the z of its
 * current layer and caches the player's controllers. DoPop then flips the state, reapplies the
 * layer and bounces to the new z. With setPlayerZLock, Update, LateUpdate and FixedUpdate each pin
 * the player's z to this object's z.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Tweener))]
public class Poppable : MonoBehaviour {
	
	public float zBGoff = 0.0f;
	public float zMGoff = 0.0f;
	public float zFGoff = 0.0f;
	
	/// <summary>
	/// Base z per layer, to which the public offsets are added; for example, a zBGoff of 0.5 puts
	/// the background at z 2.0.
	/// </summary>
	private float zBG = 1.5f;
	private float zMG = 0.0f;
	private float zFG = -1.5f;

	public PopLayer inPopLayer = PopLayer.BG;
	public PopLayer outPopLayer = PopLayer.MG;
	
	public bool canPop = true;
	public PopState popState = PopState.In;
	
	public bool autoSetTag = true;
	
	private float popTransTime = 0.4f;
	
	public bool setPlayerZLock = false;

	private Transform thePlayer;
	private PlatformerController thePlayerPlat;
	private PopController thePlayerPop;
	
	public PoppableGroup poppableGroup;
	
	
	public object IsPopping () {
		return ((Tweener)GetComponent(typeof(Tweener))).IsMoving();
	}
	
	public void Die () {
		PopManager.RemovePoppable(this);
	}
	
	public void OnLevelWasLoaded () {
		PopManager.ClearPoppables();
	}
	
	// Use this for initialization
	public void Start () {
		PopManager.AddPoppable((Poppable)GetComponent("Poppable"));
		
		transform.localPosition = GetPopPosition(GetCurrentPopLayer());
		
		if (autoSetTag)
			gameObject.tag = "Poppable";
			
		ApplyPopLayer();

		// No null check is made, so the lookup throws if no object is tagged Player.
		thePlayer = GameObject.FindWithTag("Player").transform;
		
		thePlayerPlat = (PlatformerController)thePlayer.GetComponent("PlatformerController");
		thePlayerPop = (PopController)thePlayer.GetComponent("PopController");
	}
	
	public void ApplyPopLayer () {
		var popLayer = GetCurrentPopLayer();
		
		if (popLayer == PopLayer.BG) 
			gameObject.layer = (int)PaperMoonLayers.BG;
		else if (popLayer == PopLayer.MG)
			gameObject.layer = (int)PaperMoonLayers.MG;
		else if (popLayer == PopLayer.FG)
			gameObject.layer = (int)PaperMoonLayers.FG;
	}
	
	/// <summary>
	/// Only z is replaced, so x and y keep their current values and a tween to this position moves
	/// the object purely in depth.
	/// </summary>
	public Vector3 GetPopPosition (PopLayer popLayer) {
		var lp = transform.localPosition;
		
		if (popLayer == PopLayer.BG)
			lp.z = zBG + zBGoff;
		else if (popLayer == PopLayer.MG)
			lp.z = zMG + zMGoff;
		else if (popLayer == PopLayer.FG)
			lp.z = zFG + zFGoff;
		
		return lp;
	}
	
	public PopLayer GetCurrentPopLayer () {
		if (popState == PopState.In)
			return inPopLayer;
		else
			return outPopLayer;
	}
	
	public IEnumerator DoPop () {
		// Two null groups compare equal, so an ungrouped object can pop while the player is in no
		// group. On a mismatch the coroutine only yields once.
		if (canPop && thePlayerPop.poppableGroup == poppableGroup) {
			// The state is toggled first so that ApplyPopLayer and GetPopPosition both read the
			// new layer.
			TogglePopState();
			
			ApplyPopLayer();
			
			((Tweener)GetComponent(typeof(Tweener))).isLocal = true;
			((Tweener)GetComponent(typeof(Tweener))).MoveTo(GetPopPosition(GetCurrentPopLayer()), popTransTime, Ease.OutBounce);
			yield return new WaitForSeconds(popTransTime);
		}
		
		yield return null;
	}
	
	public void Update () {
		UpdatePlayerZLock();
	}
	
	public void LateUpdate () {
		UpdatePlayerZLock();
	}
	
	public void FixedUpdate () {
		UpdatePlayerZLock();
	}
	
	/// <summary>
	/// The z is written to the player's transform and also stored in zLock.
	/// </summary>
	public void UpdatePlayerZLock () {
		if (setPlayerZLock) {
			var zPos = transform.position.z;
			var pPos = thePlayerPlat.transform.position;
			pPos.z = zPos;
			thePlayerPlat.transform.position = pPos;
			thePlayerPlat.zLock = transform.position.z;
		}
	}
	
	/// <summary>
	/// Returns false only when the object is In and its out layer is MG.
	/// </summary>
	public bool WillPopEntity () {
		if (popState == PopState.In && outPopLayer == PopLayer.MG)
			return false;
		else
			return true;
	}
	
	public void TogglePopState () {
		if (popState == PopState.In)
			popState = PopState.Out;
		else
			popState = PopState.In;
	}
}
