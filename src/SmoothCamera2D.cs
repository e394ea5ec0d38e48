/*
 * Eases the separate moveTo object toward a point that would put the target at the centre of the
 * main camera's view, covering a fixed fraction of the remaining gap each frame. Start measures
 * the screen size in world units from two marker objects and records the camera's starting
 * position. That position is used for any axis that is not tracked. On tracked axes, LateUpdate
 * adds the target's CameraTracker leading values, scaled to half the view size, so the view runs
 * ahead of the target. UpdateTracker and SetScrolling swap the target and the tracked axes at run
 * time.
 */
using UnityEngine;

    public class SmoothCamera2D : MonoBehaviour {
        /// <summary>
        /// Fraction of the remaining distance closed on each LateUpdate: with 0.15, a 10 unit gap
        /// shrinks to 8.5 after one frame, so the speed depends on frame rate.
        /// </summary>
        public float dampTime = 0.15f;
        public bool trackX = true;
        public bool trackY = false;
        /// <summary>
        /// Fixed coordinates used for untracked axes, copied from the camera's position in Start;
        /// setZ is used for z on every frame.
        /// </summary>
        public float setX;
        public float setY;
        public float setZ;
        Vector3 velocity = Vector3.zero;
        public Transform target;
        public GameObject moveTo;
        public GameObject point1;
        public GameObject point2;
        
        public static int currentTriggerId = 0;
        public CameraTracker cameraTracker;
        /// <summary>
        /// Screen width and height measured in world units, filled by ScreenToUnits and used to
        /// scale the leading offsets.
        /// </summary>
        public float viewportUnitsWidth;
        public float viewportUnitsHeight;
        public float ratio;
    
        void Start() {
            ScreenToUnits();
            // The target must be assigned before Start runs, and a tracked axis reads
            // cameraTracker, so the target needs a CameraTracker component.
            cameraTracker = target.GetComponent<CameraTracker>();
            setX = this.transform.position.x;
            setY = this.transform.position.y;
            setZ = this.transform.position.z;
        }
        // Update is called once per frame
        void LateUpdate() {
            if (target) {
                // Only z is used from this point: it is the target's depth in front of the camera.
                Vector3 point = Camera.main.WorldToViewportPoint(target.position);
                // The world point at the screen centre at the target's depth, subtracted from the
                // target's position, gives how far the target sits off centre.
                Vector3 delta = target.position - Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
                
                Vector3 moveTowards = transform.position + delta;
                moveTowards.z = setZ;
                
                // An untracked axis is pinned to its recorded value; a tracked x gets a lead of
                // cameraLeadingX times half the view width, e.g. 1 × 20 / 2 = 10 units.
                if (!trackX) { moveTowards.x = setX; }
                else { moveTowards.x += cameraTracker.cameraLeadingX * viewportUnitsWidth / 2; }
                
                if (!trackY) { moveTowards.y = setY; }
                else { moveTowards.y += cameraTracker.cameraLeadingY * viewportUnitsHeight / 2; }
                
                // Only moveTo is eased here; this component's own transform is read but not
                // written.
                moveTo.transform.position = Vector3.Lerp(moveTo.transform.position, moveTowards, dampTime);
            }        
        }
        
        public void UpdateTracker(Transform target) {
            this.target = target;
            cameraTracker = target.GetComponent<CameraTracker>();
        }

        public void SetScrolling(bool setX, bool setY) {
            trackX = setX;
            trackY = setY;
        }
        
        /// <summary>
        /// ratio is the vertical pixel distance between the two markers on screen, so the screen
        /// size divided by it is measured in marker spacings; at 1920×1080 with ratio 54, that
        /// gives about 35.6 by 20.
        /// </summary>
        public void ScreenToUnits() {
            Vector3 p1 = Camera.main.WorldToScreenPoint(point1.transform.position);
            Vector3 p2 = Camera.main.WorldToScreenPoint(point2.transform.position);
            ratio = p2.y - p1.y;
            viewportUnitsWidth = Screen.width / ratio;
            viewportUnitsHeight = Screen.height / ratio;
        }
        
    }
