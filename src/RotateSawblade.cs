/*
 * Spins the object about Z, speeding up each frame toward a target; TurnAround flips direction and
 * restarts from zero.
 */
using UnityEngine;

public class RotateSawblade : MonoBehaviour {

    public float speedTarget;
    public float currentSpeed;
    public float speedIncrease;
    public int direction = 1;

    void Start () {

    }

    void Update () {
        if(currentSpeed < speedTarget){
            // Added once per frame, not scaled by time, and can overshoot speedTarget by up to one
            // step.
            currentSpeed += speedIncrease;
        }
        transform.Rotate(new Vector3(0, 0, direction * currentSpeed * Time.deltaTime));
    }

    public void TurnAround() {
        currentSpeed = 0;
        direction *= -1;
    }
}
