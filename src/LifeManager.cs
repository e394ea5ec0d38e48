using UnityEngine;

/// <summary>
/// Decides what a character's death means for the party: another available character takes over,
/// or, with none left, the party is dead, a life is lost and the death menu waits for Continue.
/// </summary>
public class LifeManager : MonoBehaviour {

	public static int lives = 3;
	public static bool stateDead;

	public CharacterManager characterManager;
	public GameObject deathMenu;
	public float deathMenuDelay = 2.5f;

	public void CheckDeath () {
		// deathSwitch picks the switch effect for a switch caused by death.
		characterManager.deathSwitch = true;
		if (characterManager.CycleCharacter(true, true)) {
			return;
		}
		characterManager.deathSwitch = false;

		stateDead = true;
		lives--;
		EffectManager.DeathEffect();
		Invoke("ShowDeathMenu", deathMenuDelay);
	}

	void ShowDeathMenu () {
		if (deathMenu != null) {
			deathMenu.SetActive(true);
		}
	}

	void Update () {
		// Continue respawns the party, which brings the active character back to life; the death
		// effect's slow time, colour and blackout are undone.
		if (stateDead && CharacterManager.ActiveCharacter().alive) {
			stateDead = false;
			EffectManager.ResetTime();
			Blackout.StartFadeToClear();
		}
	}
}
