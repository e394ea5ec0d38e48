/*
 * BulletBase subclass that adds no behaviour beyond the base speed and self-destruct members.
 */
using UnityEngine;

public class BulletPlatformWall : BulletBase
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
