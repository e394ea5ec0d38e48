/*
 * Records this object's position change each frame in two static ring buffers of sampleCount
 * entries and returns their averages as movement estimates. The buffers are static, so every
 * instance writes into the same arrays, while each instance keeps its own write index.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

	private static int sampleCount = 10;

	public static float distanceTravelledX = 0;
	public static float distanceTravelledY = 0;

	private static float[] lastMovesX = new float[sampleCount];
	private static float[] lastMovesY = new float[sampleCount];
	private Vector3 lastPosition;
	private int lastIndex;

	private void Start () {
		lastPosition = transform.position;
	}

	private void Update () {
		// Each frame overwrites the oldest slot, so the buffers hold the last ten deltas.
		lastMovesY[lastIndex] = transform.position.y - lastPosition.y;
		lastMovesX[lastIndex] = transform.position.x - lastPosition.x;
		lastIndex++;

		if(lastIndex >= sampleCount) {
			lastIndex = 0;
		}


		lastPosition = transform.position;
	}

	public static float MovementX() {
		float totalX = 0;
		foreach(float lastX in lastMovesX) {
			totalX += lastX;
		}
		// The sum is divided by sampleCount even while slots are still zero. After three frames of
		// 0.5 movement, the result is 1.5 / 10 = 0.15.
		return totalX / sampleCount;
	}

	public static float MovementY() {
		float totalY = 0;
		foreach(float lastY in lastMovesY) {
			totalY += lastY;
		}
		return totalY / sampleCount;
	}
 
}
