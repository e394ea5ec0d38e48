/*
 * Unity component with empty Start and Update hooks, so attaching it changes nothing.
 */
using UnityEngine;

public class RespawnEnemy : MonoBehaviour {

    void Start ()
    {
    }
    
    void Update ()
    {
    }
}
