using UnityEngine;

public class Cheat : MonoBehaviour {

	private bool cheated;

	private void Start() {
	}

	private void Update () {
		if(cheated)
			return;

		if(Input.GetKey(KeyCode.P) && Input.GetKey(KeyCode.O) && Input.GetKey(KeyCode.I)) {
			cheated = true;
			print ("Cheater");
			PlayerData.UnlockAll();
		}
	}
}
