using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Stores scan counts and user details in a binary file under persistentDataPath.
/// </summary>
public class ReadWriteObject : Singleton<ReadWriteObject>
{
    // Private
    // Read when used: the engine forbids persistentDataPath while the component is made.
    private string _saveFile { get { return Application.persistentDataPath + "/saveFile.gb"; } }


    // Methods
    // Read the information from the file into it's according holder.
    public void ReadObject()
    {

        Debug.Log("### Trying to read file: " + _saveFile);
        if (File.Exists(_saveFile) ) 
        {
            // Reads fields in the order WriteObject writes them; a change to one must be made in
            // the other.
            using(FileStream dataStream = File.OpenRead(_saveFile))
            {
                BinaryReader binaryReader = new BinaryReader(dataStream);

                //deserialise the data
                //The count of the dictionary is the amount of keys and values in it.
                int count = binaryReader.ReadInt32();
                string[] keys = new string[count];
                int[] values = new int[count];

                for (int i = 0; i < count; i++)
                {
                    // All keys are stored first, then all values, so index i of each array is one
                    // pair.
                    keys[i] = binaryReader.ReadString();
                }

                for (int i = 0; i < count; i++)
                {
                    values[i] = binaryReader.ReadInt32();
                }

                //Add the string keys and values back into the scanCount Hashtable
                for (int i = 0; i < count; i++)
                {
                    // The lowest found target would be the first one in the list, set these before adding.
                    if (i == 0)
                    {
                        // Sets a starting lowest for findLowestScan, which only moves it down.
                        Singleton<GameDetails>.Instance.lowestTarget = keys[i];
                        Singleton<GameDetails>.Instance.lowestCount = values[i];
                    }
                    
                    // Add throws if a key already exists, so this must run on an empty dictionary.
                    Singleton<GameDetails>.Instance.scanCount.Add(keys[i], values[i]);
                }

                // Get the user info, mostly for later usage.
                Singleton<GameDetails>.Instance.userName = binaryReader.ReadString();
                Singleton<GameDetails>.Instance.userEmail = binaryReader.ReadString();
                Singleton<GameDetails>.Instance.mobileNumber = binaryReader.ReadString();
                // Written by BinaryWriter.Write(bool) as one byte.
                Singleton<GameDetails>.Instance.olderThan15 = binaryReader.ReadBoolean();
                Singleton<GameDetails>.Instance.comms = binaryReader.ReadBoolean();
                Singleton<GameDetails>.Instance.waltonsTerms = binaryReader.ReadBoolean();
                Singleton<GameDetails>.Instance.receipt = binaryReader.ReadString();
                Singleton<GameDetails>.Instance.butterflyTerms = binaryReader.ReadBoolean();


            }

        }
    }

    // Write the scan counts and user details to the save file.
    public void WriteObject()
    {
        //Will create file even if it doesn't exist.
        Debug.Log("### Writing file: " + _saveFile);
        // Logs only; the file is created anyway.
        if (!fileExists())
        {
            Debug.Log("Creating File");
        }
        // OpenWrite does not truncate, so a shorter write leaves old trailing bytes; reading stops
        // at the last field, so they are ignored.
        using (FileStream dataStream = File.OpenWrite(_saveFile))
        {
            BinaryWriter binaryWriter = new BinaryWriter(dataStream);

            // Write in the size of the dictionary / number in it
            binaryWriter.Write(Singleton<GameDetails>.Instance.scanCount.Count);

            //Write the keys in first
            foreach (string key in Singleton<GameDetails>.Instance.scanCount.Keys)
            {
                // BinaryWriter writes a length prefix, which ReadString uses.
                binaryWriter.Write(key);
            }

            //Write the values afterwards
            foreach (int value in Singleton<GameDetails>.Instance.scanCount.Values)
            {
                binaryWriter.Write(value);
            }


            // Write the user info in also, strings but maybe needed later for other targets
            binaryWriter.Write(Singleton<GameDetails>.Instance.userName);
            binaryWriter.Write(Singleton<GameDetails>.Instance.userEmail);
            binaryWriter.Write(Singleton<GameDetails>.Instance.mobileNumber);
            binaryWriter.Write(Singleton<GameDetails>.Instance.olderThan15);
            binaryWriter.Write(Singleton<GameDetails>.Instance.comms);
            binaryWriter.Write(Singleton<GameDetails>.Instance.waltonsTerms);
            binaryWriter.Write(Singleton<GameDetails>.Instance.receipt);
            binaryWriter.Write(Singleton<GameDetails>.Instance.butterflyTerms);
        }
    }

    // Just a true/false to check if it exists before attempting to Read the value. Check is important for if the app is started
    // the first time. No need to check for write as it will create file anyway.
    public bool fileExists()
    {
        if( File.Exists(_saveFile) )
        {
            return true;
        }
        return false;
    }
}
