/*
 * Picking this up finishes the level: it records the level as completed, plays an effect, puts the
 * player in the Switching state and shows the shared level-complete panel. Each level load hides
 * that panel again.
 */
using UnityEngine;

public class ItemEndLevel : Item
{
	public UIPanel levelCompletePanel;
	public Transform effectPoint;

	protected override void OnLevelWasLoaded() {

		AlertManager.panelLevelComplete.gameObject.SetActive(false);
		base.OnLevelWasLoaded();
	}

	public override void Pickup()
	{
		// The current character id is kept as the previous one before switching begins.
		CharacterManager.prevCharacterId = CharacterManager.currentCharacterId;
		PlayerBase.SetState(PlayerBase.State.Switching);

		EffectManager.CreateEffect("cupcakeFlame", effectPoint);

		SaveData.current.completedLevels.Add(LevelData.levelId);

		StartEndLevelPanel();

		base.Pickup();
	}

	private void StartEndLevelPanel() {

		AlertManager.panelLevelComplete.gameObject.SetActive(true);
		AlertManager.panelLevelComplete.gameObject.GetComponent<PanelFade>().StartFade();
		// LevelComplete runs on the panel one second after the fade starts.
		AlertManager.panelLevelComplete.GetComponent<LevelCompletePanel>().Invoke("LevelComplete", 1f);
	}

}
