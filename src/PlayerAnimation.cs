using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
	public CameraTracker cameraTracker;
	public tk2dAnimatedSprite sprite;
	public PlayerMovement playerMovement;
	public bool bIsFlipped;
	bool started;
	
	/// <summary>
	/// started is never set, so this does nothing.
	/// </summary>
	protected void Start ()
	{
		if (!started)
		{
		}
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void Flip ()
	{
		FlipCharacter();
		PlayerBase.SetFacingRight(bIsFlipped);
		bIsFlipped = !bIsFlipped;
		print(name+".Flip()");
		// If the camera tracker is missing, Start is called and only the lead is tried again, so the
		// character is not flipped twice; with no tracker the lead is left as it is.
		try
		{
			cameraTracker.cameraLeadingX *= -1;
		}catch (System.NullReferenceException){
			Start();
			if (cameraTracker != null) cameraTracker.cameraLeadingX *= -1;
		}
	}
	
	public virtual void FlipCharacter()
	{
		try
		{
			sprite.FlipX();
		}catch (System.NullReferenceException){
			Start();
			sprite.FlipX();
		}
	}
	
	public void PlayAnimation(string animation)
	{
		if (!sprite.IsPlaying(animation))
		{
			sprite.Play(animation);
		}
	}
	
	public bool IsFlipped()
	{
		return bIsFlipped;
	}
	
	public virtual void AttackAnimation()
	{
		
	}
}
