/*
 * Lets a player rebind one input entry: a button click starts a cInput capture, and a coroutine
 * polls it every 0.1 seconds, showing the captured text in the edit color until scanning stops,
 * then reports the result to UIInputManager.
 */
using UnityEngine;
using System.Collections;

public class UIInputItem : MonoBehaviour
{
	public UILabel actionLabel;
	public UILabel primaryLabel;
	public UILabel secondaryLabel;
	public GameObject primaryButton;
	public GameObject secondaryButton;
	
	public UIButtonKeys primaryButtonKeys;
	public UIButtonKeys secondaryButtonKeys;
	
	public Color activeColor = Color.white;
	public Color inactiveColor = Color.black;
	public Color editColor = Color.cyan;
	
	public int id;
	/// <summary>
	/// Frame counter: clicks are ignored until it reaches 100, so it starts 90 frames from ready
	/// and each poll resets it to 0.
	/// </summary>
	private int resetButton = 10; 
	
	private string mPrimary;
	private string mSecondary;
	
	private bool mCheck;
	
	public string primary
	{
		get
		{
			return mPrimary;
		}
		set
		{
			mPrimary = value;
			// An empty value is shown as "AxisPlus", and only the exact text "None" gets the
			// inactive color.
			primaryLabel.text = (mPrimary == string.Empty) ? "AxisPlus" : mPrimary;
			primaryLabel.color = (mPrimary == "None") ? inactiveColor : activeColor;
		}
	}
	
	public string secondary
	{
		get
		{
			return mSecondary;
		}
		set
		{
			mSecondary = value;
			secondaryLabel.text = (mSecondary == string.Empty) ? "AxisPlus" : mSecondary;
			secondaryLabel.color = (mSecondary == "None") ? inactiveColor : activeColor;
		}
	}
	
	void Start ()
	{
		UIEventListener.Get(primaryButton).onClick += ChangePrimary;
		UIEventListener.Get(secondaryButton).onClick += ChangeSecondary;
		primaryButtonKeys = primaryButton.GetComponent<UIButtonKeys>();
		secondaryButtonKeys = secondaryButton.GetComponent<UIButtonKeys>();
	}
	
	void ChangePrimary (GameObject go)
	{
		// mCheck blocks a second capture while one is still polling.
		if(!mCheck && resetButton >= 100)
		{		
			mCheck = true;
			cInput.ChangeKey(id, 1);
			StartCoroutine(CheckKey(true)); 
		}
	}
	
	void Update ()
	{
		resetButton ++;
	}

	void ChangeSecondary (GameObject go)
	{
		if(!mCheck  && resetButton >= 100)
		{
			mCheck = true;
			cInput.ChangeKey(id, 2);
			StartCoroutine(CheckKey(false)); 
		}
	}
	

	
	IEnumerator CheckKey (bool isPrimary)
	{
		while(mCheck)
		{
			if(isPrimary)
			{
				primary = cInput.GetText(id, 1);
				// The setter has just applied the active or inactive color, so the edit color must
				// be set after it.
				primaryLabel.color = editColor;
				// Keeps clicks blocked for 100 frames after the last poll.
				resetButton = 0; 
			}
			else
			{
				secondary = cInput.GetText(id, 2);
				secondaryLabel.color = editColor;
				resetButton = 0;
			}
			if(cInput.scanning == false)
			{
				UIInputManager.instance.ChangeSchemeInput(id, isPrimary);
				mCheck = false;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
