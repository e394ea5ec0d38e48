/*
 * When a tagged bullet enters the trigger and its kind is enabled, destroys it through the
 * bulletBase of its BulletTrigger component, which every such bullet needs.
 */
using UnityEngine;

public class ProjectileShield : MonoBehaviour 
{
    public bool destroyPlayerBullets = true;
    public bool destroyEnemyBullets;
    
    void OnTriggerEnter( Collider other )
    {
        if(	( destroyEnemyBullets && other.CompareTag( "BulletEnemy" ) ) || ( destroyPlayerBullets && other.CompareTag( "BulletPlayer" ) ) )
        {
            other.GetComponent< BulletTrigger >().bulletBase.SelfDestruct();
        }
    }
}
