/*
 * Reloads SFX clips from .wav files on disk when P is pressed. AudioReplace gathers the SFX item
 * names, loads each base file into all of that item's sub-items, then loads numbered variants into
 * matching slots, growing the array with ResizeArray where a slot is missing.
 */
using UnityEngine;

public class levelgui : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	private void AudioReplace()
	{
		string[] audioNames = new string[20];
		// The loop ends when an IndexOutOfRangeException sets i past 999; the 20-slot audioNames
		// also throws, so at most 20 names are gathered.
		for (int i = 0; i < 999; i++)
		{
			string name = "NO";
			try
			{
			name = AudioController.GetCategory("SFX").AudioItems[i].Name;
			audioNames[i] = name;
			} catch(System.IndexOutOfRangeException) { i = 9999; }
		}
		
		foreach(string name in audioNames)
		{
			// Get the first audio file if any
			string tString = "file://"+Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/")) + "/_AUDIO/" + name + ".wav";
			// Files are looked up in an _AUDIO folder beside the folder Application.dataPath
			// names, since the path is cut at its last slash.
			WWW mWWW = new WWW(tString);
			if (mWWW.size > 0)
			{
				AudioClip mAudio = mWWW.audioClip;
	
				for(int i=0; i< AudioController.GetAudioItem (name).subItems.Length; i++)
				{
					AudioController.GetAudioItem (name).subItems[i].Clip = mAudio;
				}
			}	
	
			// Check if more audio files exist (perhaps multiple girl screams?)
			bool moreAudioExists = true;
			int count = 0;
			// Tries name_0, name_1 and so on; the first missing file ends the search.
			do
			{
				tString = "file://"+Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/")) + "/_AUDIO/" + name + "_"+ count +".wav";
				mWWW = new WWW(tString);
				if (mWWW.size > 0)
				{
					print (name + "_" + count + " found.");
					AudioClip mAudio2 = mWWW.audioClip;
					
					// Is there already this room in the subItems?
					if (AudioController.GetAudioItem (name).subItems.Length > count)
					{
						print (count +" loaded normally");
						AudioController.GetAudioItem (name).subItems[count].Clip = mAudio2;
					} else {
						print (count +" loaded added");
						// Expand make new array with added space
						AudioController.GetAudioItem (name).subItems = ResizeArray(AudioController.GetAudioItem (name).subItems, AudioController.GetAudioItem (name).subItems.Length + 1);
						// Example: with two sub-items, name_0 and name_1 replace clips, name_2
						// grows the array to three and fills slot 2 at volume 0.7.
						AudioSubItem subItem = new AudioSubItem();
						subItem.Clip = mAudio2;
						subItem.Volume = 0.7f;
						AudioController.GetAudioItem (name).subItems[count] = subItem;
					}
				} else {
					moreAudioExists = false;
				}
				
				// go to next audio file
				count++;
			} while(moreAudioExists);
		}
	}
	
	/// <summary>
	/// Returns a new array of the given length; growing keeps every old entry, and shrinking keeps
	/// the first length entries.
	/// </summary>
	public AudioSubItem[] ResizeArray(AudioSubItem[] array, int length) {
		AudioSubItem[] result = new AudioSubItem[length];
		
		if(length > array.Length) {
			for(int i = 0; i < array.Length; i++)
				result[i] = array[i];
		} else if(length < array.Length) {
			for(int i = 0; i < length; i++)
				result[i] = array[i];
		}
		return result;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("p"))
		{
			AudioReplace();
		}
	}
	
	void OnGUI(){
	}
}
