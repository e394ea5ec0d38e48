/*
 * Static helpers that send a named message through the hierarchies under _DontDestroy and World,
 * or to each object carrying a given tag.
 */
using UnityEngine;

public class BroadcastAll : MonoBehaviour
{

	public static void Broadcast(string fun)
	{
		GameObject.Find("_DontDestroy").BroadcastMessage(fun);

		// A scene without a World object is skipped silently.
		try
		{
			GameObject.Find("World").BroadcastMessage(fun);
		}
		catch(System.NullReferenceException)
		{
		}
	}

	public static void BroadcastToTag(string tag, string message)
	{
		GameObject[] allObjects = GameObject.FindGameObjectsWithTag(tag);

		foreach(GameObject go in allObjects)
		{
			go.SendMessage(message);
		}
	}
}
