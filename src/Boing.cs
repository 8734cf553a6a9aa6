using System;
using UnityEngine;

[Serializable]
public class Boing : MonoBehaviour
{
	public Vector3 startScale;
	public Vector3 scaleOff;
	public float theSpeed;
	public float timer;
	
	public Boing()
	{
		scaleOff = new Vector3(1, 1, 0);
		theSpeed = 1f;
		timer = 0f;
	}
	
	public void Start()
	{
		startScale = transform.localScale;
	}
	
	public void Update()
	{
		timer += Time.deltaTime * theSpeed;
		float x = startScale.x + Mathf.Sin(timer) * scaleOff.x;
		Vector3 v = transform.localScale;
		v.x = x;
		transform.localScale = v;
		float y = startScale.y + Mathf.Sin(timer * -1) * scaleOff.y;
		Vector3 r = transform.localScale;
		r.y = y;
		transform.localScale = r;
	}
}
