using UnityEngine;

public class WaterObstacles : MonoBehaviour {
	
	public float scrollSpeed = 0.5f;
	public float offsetAmount = 0.0f;
	public Vector3 offset = new Vector3(-1,0,0);
	
	public Vector3 opos = Vector3.zero;
	
	// Use this for initialization
	public void Start () {
		opos = transform.position;
	}
	
	// Update is called once per frame
	public void Update () {
		offsetAmount += Time.deltaTime * scrollSpeed;
		transform.position = opos + offset * offsetAmount;
	}
}
