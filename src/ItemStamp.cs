using UnityEngine;

public class ItemStamp : Item {
	
	public bool animatedStamp;
	
	public int stampValue = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
	
	public override void Pickup() {
		if (landed) {
			AddStamps(stampValue);
		} else {
			// A mid-air catch pays 1.5x rounded up, e.g. value 1 gives 2 and value 3 gives 5.
			AddStamps((int)System.Math.Ceiling(stampValue * 1.5f));
		}
		
		base.Pickup();
	}
	
	private void AddStamps(int stamps) {		
		PlayerData.AddStamps(stamps);
	}
}
