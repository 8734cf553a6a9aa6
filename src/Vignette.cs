/*
 * Each frame sizes the object to the screen's aspect ratio. The final y is 768/1000 = 0.768, and x
 * is 768 times the width-to-height ratio divided by 1000, so 1920x1080 gives an x of about 1.365.
 */
using UnityEngine;

public class Vignette : MonoBehaviour {
	
	public void Update () {
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		
		// Width and height are floats so that the ratio keeps its fraction; integer division would
		// turn 1024/768 into 1.
		var aspectRatio = screenWidth / screenHeight;
		
		var scaleHeightTo = 768;
		
		var scale = transform.localScale;
		scale.y = scaleHeightTo;
		transform.localScale = scale;
		
		var sceneHeight = transform.localScale.y;
		
		var widthScaler = sceneHeight * aspectRatio;
		
		scale = transform.localScale;
		scale.x = widthScaler;
		transform.localScale = scale;
		
		var formatX = transform.localScale.x / 1000;
		
		scale = transform.localScale;
		scale.x = formatX;
		transform.localScale = scale;
		
		var formatY = transform.localScale.y / 1000;
		
		scale = transform.localScale;
		scale.y = formatY;
		transform.localScale = scale;
	}
}
