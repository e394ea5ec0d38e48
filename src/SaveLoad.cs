using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveLoad
{
    public static bool dataLoaded = false;

    // Save to default location
    public static void Save()
    {
        Debug.Log("Save()");
        // create a binary formatter
        BinaryFormatter formatter = new BinaryFormatter();
        // Overwrites any previous save. The path must match Load's.
        FileStream file = File.Create(Application.persistentDataPath + "/saveData.chesterIsCool");
        formatter.Serialize(file, SaveData.current);
        file.Close();
    }

    // load from filepath
    public static void Load()
    {
        // A missing file gives new data, and dataLoaded stays false.
        if (File.Exists(Application.persistentDataPath + "/saveData.chesterIsCool"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/saveData.chesterIsCool", FileMode.Open);
            try
            {
                SaveData.current = (SaveData)formatter.Deserialize(file);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // A corrupt save, or one of an older format, is not read: the game starts on new data.
                NewData();
                return;
            }
            finally
            {
                // Runs even when the catch returns.
                file.Close();
            }
            dataLoaded = true;
            Debug.Log("DataLoaded");
            Debug.Log(SaveData.current.levelDataManager);
        }
        else
        {
            NewData();
        }
    }

    // Create new data
    public static void NewData() 
    {
        SaveData.current = new SaveData();
    }
}
