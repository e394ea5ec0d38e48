/*
 * Background style group that always attaches to the "bgTween" controller instead of a random one.
 */
using UnityEngine;

public class StyleObjectsBG : StyleObjects {
	
	protected override void SetRandomParent(){		
		StyleChangeController controller = GameObject.Find("bgTween").GetComponent<StyleChangeController>();
		
		// No z offset is applied here, unlike the base SetRandomParent.
		gameObject.transform.parent = controller.transform;
		
		controller.styleObjects.Add(this);
	}
}
