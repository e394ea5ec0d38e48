/*
 * Switches the assigned platform on when a Player-tagged collider enters this trigger; TurnOn can
 * also set it directly.
 */
using UnityEngine;

public class PlatformMoveSwitch : MonoBehaviour 
{
    // used to start/ stop movement platforms
    // trigger based

    public PlatformBase platform;
    
    void Start()
    {
        
    }
    
    void OnTriggerEnter(Collider other)
    {        
        if (other.CompareTag("Player"))
        {
            // Entering only ever turns the platform on; nothing here turns it off when the player
            // leaves.
            TurnOn(true);
        }
    }

    public void TurnOn(bool turnOn)
    {
        platform.platformIsOn = turnOn;
    }
}
