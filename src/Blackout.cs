/*
 * Drives a screen-wide fade through one UIPanel's alpha, using static state so any code can start
 * a fade through the static methods. This component's Update advances the fade each frame. Start
 * copies the inspector panel and rate into the statics, so the static methods depend on a started
 * instance. Only one direction runs per frame, and fading to clear takes priority if both flags
 * are set.
 */
using UnityEngine;

public class Blackout : MonoBehaviour
{
	public UIPanel setBlackoutPanel;
	public static UIPanel blackoutPanel;
	public float setfadeRate = 0.5f;
	public static float fadeRate = 0.5f;
	public static bool fadingToBlack;
	public static bool fadingToClear;

	void Start()
	{
		blackoutPanel = setBlackoutPanel;
		fadeRate = setfadeRate;
	}

	/// <summary>
	/// Each newly loaded scene starts fully clear with no fade in progress.
	/// </summary>
	void OnLevelWasLoaded()
	{
		blackoutPanel.alpha = 0f;
		fadingToBlack = false;
		fadingToClear = false;
	}

	void ResetLevel()
	{
	}

	void Update()
	{
		if(fadingToClear)
		{
			FadeToClear();
		}
		else if(fadingToBlack)
		{
			FadeToBlack();
		}
	}

	/// <summary>
	/// Lowers alpha by fadeRate per second; at rate 0.5, a fade from 1 takes about two seconds. The
	/// flag clears on the first frame that alpha is at or below zero.
	/// </summary>
	static void FadeToClear()
	{
		if(blackoutPanel.alpha > 0)
		{
			blackoutPanel.alpha -= fadeRate * Time.deltaTime;
		}
		else
		{
			fadingToClear = false;
		}
	}

	static void FadeToBlack()
	{
		if(blackoutPanel.alpha < 1)
		{
			blackoutPanel.alpha += fadeRate * Time.deltaTime;
		}
		else
		{
			fadingToBlack = false;
		}
	}

	public static void StartFadeToClear()
	{
		StartFadeToClear(fadeRate);
	}
	public static void StartFadeToClear(float rate)
	{
		fadeRate = rate;
		blackoutPanel.alpha = 1f;
		fadingToClear = true;
	}
	public static void StartFadeToBlack()
	{
		StartFadeToBlack(fadeRate);
	}
	public static void StartFadeToBlack(float rate)
	{
		fadeRate = rate;
		blackoutPanel.alpha = 0f;
		fadingToBlack = true;
	}
	/// <summary>
	/// Sets alpha directly and cancels any fade in progress.
	/// </summary>
	public static void SetBlackoutAlpha(float alpha)
	{
		blackoutPanel.alpha = alpha;
		fadingToBlack = false;
		fadingToClear = false;
	}
}
