/*
 * Scrolls the camera's transform to keep a target inside screen-space margins. Each frame, Update
 * projects the target to screen pixels. CheckBuffer then works out how far the target sits past a
 * margin and translates the camera by that offset, scaled by frame time. Start sets the horizontal
 * margin to 40% of the screen width; the vertical margins come from the inspector. SetScrolling
 * and SetTarget change which axes are tracked and what is followed.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	
	private tk2dCamera tkCamera;
	
	public bool infiniteScroll;
	
	public bool trackX = true;
	public bool trackY = true;
	
	public GameObject target;
	public int sideBuffer;
	public int topBuffer;
	public int bottomBuffer;
	
	private float maxScroll;
	public float scrollSpeedX;
	public int scrollSpeedY;
	
	public Vector3 screenLocation;
	public Vector3 setScroll = new Vector3(0,0,0);
	
	public int screenWidth;
	public int screenHeight;
	
	public Transform minScreen;
	public Transform maxScreen;
	
	// Use this for initialization
	void Start () {
		tkCamera = GetComponent<tk2dCamera>();
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// Example: a 1280-pixel-wide screen gives a 512-pixel margin on each side.
		sideBuffer = (int)(screenWidth * .4f);
	}
	
	// Update is called once per frame
	void Update () {
		
		screenLocation = Camera.main.WorldToScreenPoint(target.transform.position);
		CheckBuffer(trackX, trackY, infiniteScroll);
	}
	
	private void CheckBuffer(bool bScrollX, bool bScrollY, bool bInfiniteScroll) {
		
		setScroll = new Vector3(0,0,0);
		
		if (bScrollX) {
			if (screenWidth - screenLocation.x < sideBuffer) {
				// This is the overshoot past the right margin, negated so that the later Translate
				// by -setScroll moves the camera right. For example, with width 1280, buffer 512
				// and the target at x 1000: 512 - 280 = 232, which becomes -232.
				setScroll.x = sideBuffer - (screenWidth - screenLocation.x);
				setScroll.x *= -1;
			} else if (screenLocation.x < sideBuffer) {
				setScroll.x = sideBuffer - screenLocation.x;
			}
		}
		
		if (bScrollY) {
			if (screenHeight - screenLocation.y < topBuffer) {
				if (!bInfiniteScroll) {
					// Caps the vertical correction at the overshoot divided by scrollSpeedY;
					// infinite scroll lifts the cap.
					maxScroll = (topBuffer - (screenHeight - screenLocation.y)) / scrollSpeedY;
				} else {
					maxScroll = 99999;
				}
				
				setScroll.y = topBuffer - (screenHeight - (int)screenLocation.y);
				if (setScroll.y > maxScroll) {
					setScroll.y = maxScroll;					
				}
				setScroll.y *= -1;				
			} else if (screenLocation.y < bottomBuffer) {
				
				if (!bInfiniteScroll) {
					maxScroll = (bottomBuffer - screenLocation.y) / scrollSpeedY;
				} else {
					maxScroll = 99999;
				}
				
				setScroll.y = bottomBuffer - screenLocation.y;
				if (setScroll.y > maxScroll) {
					setScroll.y = maxScroll;					
				}
			} 
		}
		
		Vector3 lastPos = transform.position - setScroll;
		transform.Translate(-setScroll * Time.deltaTime);
		
	}
	
	public void SetScrolling(bool trackX, bool trackY) {
		this.trackX = trackX;
		this.trackY = trackY;
	}
	
	public void SetTarget(GameObject target) {
		this.target = target;
	}
}
