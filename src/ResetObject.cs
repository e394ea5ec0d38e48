/*
 * Stops the attached rigidbody, or replaces its motion with a straight upward launch, when another
 * script calls in.
 */
using UnityEngine;

public class ResetObject : MonoBehaviour
{
    private Rigidbody rigidBody;

	void Start () {
        rigidBody = GetComponent<Rigidbody>();
	}

    private void OnLevelWasLoaded()
    {
        rigidBody = GetComponent<Rigidbody>();
    }

    void Update () {
	
	}

    public void Reset()
    {
        rigidbody.velocity = Vector3.zero;
    }

    public void ResetItem()
    {
        // Sideways motion is dropped; only 7 upward remains.
        rigidbody.velocity = new Vector3(0, 7, 0);
    }
}
