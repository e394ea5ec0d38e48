/*
 * Scrolls one material's texture offset every frame, either at a fixed rate or scaled by the
 * camera's horizontal movement.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	public bool moveWithPlayer = true;
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		if(moveWithPlayer)
		{
			uvOffset += (CameraMovement.MovementX() * 100) * uvAnimationRate * Time.deltaTime;
		}
		else
		{
			uvOffset += ( uvAnimationRate * Time.deltaTime );
		}
		// The offset keeps accumulating while the renderer is off; it is only applied when
		// enabled.
		if( renderer.enabled ) 
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
	
}
