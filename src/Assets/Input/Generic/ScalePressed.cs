/*
 * On key press, scales this object by scaleMultiplier through ScaleCustom and zooms the main
 * camera's orthographic view by the same factor.
 */
using UnityEngine;

public class ScalePressed : InputPressed {

	public float scaleMultiplier = 0.7f;
	public float scaleDuration = 0.5f;
	public float maxScale = 2f;
	public float minScale = 0.5f;
	
	public override void HandleEvent () {
		
		
		// Scale is checked on y only; with 0.7, a y of 0.6 is above 0.5, so it can still shrink to
		// 0.42.
		if(gameObject.transform.localScale.y < maxScale && scaleMultiplier > 1
		   || gameObject.transform.localScale.y > minScale && scaleMultiplier < 1){
			Vector3 toScale = gameObject.transform.localScale;
			toScale *= scaleMultiplier;
			ScaleCustom scalingScript = (ScaleCustom)gameObject.GetComponent(typeof(ScaleCustom));
			// The static flag blocks a new scale while any ScaleCustom animates.
			if(!ScaleCustom.isworking){
				scalingScript.SlerpScale(toScale, scaleDuration);
				PerspectiveSwitcher perspectiveSwitcher = (PerspectiveSwitcher)Camera.main.GetComponent(typeof(PerspectiveSwitcher));
				perspectiveSwitcher.MultiplyOrtho(scaleMultiplier, scaleDuration);
			}
		}
	}
}
