/*
 * Opens a menu on a key press: Update polls cInput for the named button and calls Open, which
 * passes pauseGame to PauseGame, shows one object, hides another and moves UI selection.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour
{
    public string button;
    public bool pauseGame = false;
    public GameObject toShow;
    public GameObject toHide;
    public UIButton select;
    /// <summary>
    /// Gates only the key check in Update; Open still runs when called directly.
    /// </summary>
    public bool enabled = true;
	
	// Update is called once per frame
	protected virtual void Update () 
    {
        if (enabled && cInput.GetKeyDown(button))
        {
            Open();
        }
	}

    public void Open()
    {
		PauseGame.Pause(pauseGame);
        if (toShow != null)
        {
            toShow.SetActive(true);
        }

        if (toHide != null)
        {
            toHide.SetActive(false);
        }

        // Each target is optional; null ones are skipped.
        if (select != null)
        {
            UICamera.selectedObject = select.gameObject;
        }
    }
}
