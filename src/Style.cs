/*
 * Holds one style's data as a component on an asset loaded from Resources: its name and id,
 * gameplay rate multipliers, overlay and focus values, and colour-grading volumes.
 * BuildColorVolumes indexes the assigned volumes by GameObject name, and the Grab and Build
 * methods load textures from paths made of styleName and styleId. StyleManager reads all of these
 * when it loads the styles.
 */
using System.Collections.Generic;
using UnityEngine;

public class Style : MonoBehaviour {

	public string styleName = string.Empty;
	public int styleId;
    /// <summary>
    /// Keyed by volume GameObject name; StyleManager looks up the entry named by its levelSetting.
    /// </summary>
    public Dictionary<string, AmplifyColorVolumeBase> colorVolumes = new Dictionary<string, AmplifyColorVolumeBase>();
    
    public float overlayIntensity;
    public float backgroundFocalSize;
    public float enemyMovementRate = 1f;
    public float platformMovementRate = 1f;
    public float enemyFireRate = 1f;
    public float playerFallRate = 1f;
    public float itemDropRate = 1f;
    public float expRate = 1f;
    public float ammoCostRate = 1f;

    public AmplifyColorVolume[] setColorVolumes;

    void Awake()
    {
    }

    public void BuildColorVolumes()
    {
        for (int i = 0; i < setColorVolumes.Length; i++)
        {
            // Indexer assignment, so volumes with the same name overwrite each other and the last
            // one wins.
            colorVolumes[setColorVolumes[i].name] = setColorVolumes[i].GetComponent<AmplifyColorVolumeBase>();
        }
    }

    public Texture2D GrabPlaneFromResources(string planeName)
    {
        // Style "Sketch", id 1 and plane "sky" give "Styles/Sketch/planes/sky_1"; Resources.Load
        // returns null when nothing is at that path.
        string filePath = "Styles/" + styleName + "/planes/" + planeName + "_" + styleId;
        return Resources.Load(filePath, typeof(Texture2D)) as Texture2D;
    }

    public Texture2D GrabOverlayFromResources()
    {
        string filePath = "Styles/" + styleName + "/overlay_" + styleId;
        return Resources.Load(filePath, typeof(Texture2D)) as Texture2D;
    }

    public Dictionary<string, Texture2D> BuildPlanesDict(string[] planeNames)
    {
        Dictionary<string, Texture2D> returnDictionary = new Dictionary<string, Texture2D>();
        foreach (string newName in planeNames)
        {
            Texture2D newTex = GrabPlaneFromResources(newName); //add this from resources
            // Add throws on a repeated name, so callers pass distinct names; a missing texture is
            // stored as null.
            returnDictionary.Add(newName, newTex);
        }
        return returnDictionary;
    }
}
