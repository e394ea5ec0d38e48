using UnityEngine;

public class RandomMorphAnimation : MonoBehaviour 
{
	public SkinnedMeshRenderer morphTargets;
	
	bool raise = true;
    
    public float animSpeed = 20;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Ping-pongs blend shape 0 between 0 and 100 at animSpeed per second, e.g. 100 / 20 = 5
		// seconds each way. It turns only after reaching a bound.
		float morphValue = morphTargets.GetBlendShapeWeight( 0 );
		
		// if max is reached, decrease
		// if min is reached, increase
		if( morphValue >= 100 && raise )
		{
			raise = false;
		}
        else if( morphValue <= 0 && !raise )
        {
			raise = true;            
        }
        
        // morph target is increased
        if( raise )
        {
            morphTargets.SetBlendShapeWeight( 0, morphValue + animSpeed * Time.deltaTime );
        }
        else // morph target is decreased
        {
            morphTargets.SetBlendShapeWeight( 0, morphValue - animSpeed * Time.deltaTime );
        }
	}
}
