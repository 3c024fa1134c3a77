using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scan counts per target and the entry form values, and drives the full-set check that
/// opens the competition screen.
/// </summary>
public class GameDetails : Singleton<GameDetails>
{
    // Private
    private ScreenController _screenController;

    // Public
    public Dictionary<string, int> scanCount = new Dictionary<string, int>();
    // The number of image targets.
    public int numMarkers = 8;
	
    // Methods
    // Accessors
    public string userName { get; set; }
    public string userEmail { get; set; }
    public string mobileNumber { get; set; }
    public bool olderThan15 { get; set; }
    public bool comms { get; set; }
    public bool waltonsTerms { get; set; }
    public string receipt { get; set; }
    public bool butterflyTerms { get; set; }
    public int lowestCount { get; set; }
    public string lowestTarget { get; set; }
    public int setScan { get; set; }

    // Init
    public void init()
    {
        lowestCount = 0;
        // Only takes effect when no save file exists; ReadObject replaces it with the first saved
        // key.
        lowestTarget = "Clutch"; // Default target, overwritten when the save file is read
        setScan = 0;
        
        _dummyDetails();

        GameObject screen = GameObject.Find("Canvas");
        // Needs a ScreenController on the object named "Canvas"; without one, checkFullSetScan and
        // SubmissionSuccess fail.
        _screenController = (ScreenController)screen.GetComponent(typeof(ScreenController));

    }

    // Empty hashtable in case none is stored.
    public void createEmpty()
    {
        Debug.Log("###### Creating empty hashtable ");
        scanCount.Add("Clutch", 0); 
        scanCount.Add("Character_1", 0);
        scanCount.Add("Character_2", 0);
        scanCount.Add("Character_3", 0);
        scanCount.Add("Character_4", 0);
        scanCount.Add("Character_5", 0);
        scanCount.Add("Character_6", 0);
        scanCount.Add("Character_7", 0);
    }

    // Reset the user details to empty values.
    public void _dummyDetails()
    {
        userName = string.Empty;
        userEmail = string.Empty;
        mobileNumber = string.Empty;
        olderThan15 = false;
        comms = false;
        waltonsTerms = false;
        receipt = string.Empty;
        butterflyTerms = false;
    }

    // Find the infestation target with the lowest count.
    public void findLowestScan()
    {
        foreach (string key in scanCount.Keys)
        {
            // Strict less-than, so on a tie the earlier lowest target is kept.
            if (scanCount[key] < lowestCount)
            {
                lowestCount = scanCount[key];
                lowestTarget = key;
                Debug.Log("###### Lowest target: " + lowestTarget + " " + lowestCount);
            }
        }
    }

    // Set the current full set scanned - Used to be able to scan the same infestation on multiple items
    // but not scan a useless item multiple times and increase the count.
    public void setScanNumber()
    {
        // Starting from the loaded lowest count means full sets reached in earlier sessions do not
        // show the congratulations screen again.
        setScan = lowestCount;
    }

    // Increase the count of a scanned target.
    public void objectScanned(string target)
    {
        // Throws KeyNotFoundException for a name that is not in scanCount.
        int count = scanCount[target];
        count++;
        // Need to write the changed value in, it doesn't do it automatically.
        scanCount[target] = count;

        // Must be able to continuously increase the lowest count even beyond the size of the rest.
        // (Reaching this point means that lowestCount >= count ex: same object 30 times vs 50, 50, 50, 50, 50, 50, 50
        // Require continuously changing the lowest count so it doesn't count them down to zero and start
        // comparing them ongoing.
        if (target == lowestTarget)
        {
            // Example: counts 3,3,3 with lowest 3; scanning the lowest target makes 4 and
            // lowestCount 4, and findLowestScan then finds a 3 and drops it back, so lowestCount
            // only grows once every target has grown.
            lowestCount++;
        }


        Debug.Log("###### Scan count for: " + target + " up to: " + count + " from: " + (count - 1));

        // Has to run after the increment so a target that is now lower takes over as lowest.
        findLowestScan();

    }

    // Check to see if all the targets of the same type were scanned, i.e. can scan it again and count it towards the lowest.
    public void checkFullSetScan()
    {
        // ex: a single item in the lowest out of ["2x item", "C", "E"] and is still scanned i.e. can be scanned and be maxed (valid).
        if (setScan < lowestCount)
        {
            // Moves forward one set at a time, so several sets finished quickly give one screen
            // per loss of a target.
            setScan++;
            _screenController.SetScanned();
        }
    }

    // Result of pressing submit
    public void submitInfo()
    {
        // Write details to file
        Singleton<ReadWriteObject>.Instance.WriteObject();

        // Run the method to send the details to the server
        Singleton<SendToServer>.Instance.SendDetails();
    }

    // The submission was successful, change display
    public void SubmissionSuccess()
    {
        _screenController.Submitted();
    }

    // Log the current scan counts.
    public void showResults()
    {
        foreach (string key in scanCount.Keys)
        {
            Debug.Log("### scanCount contents " + key + " " + scanCount[key]);
        }
        Debug.Log("###### Lowest target: " + lowestTarget + " " + lowestCount);
        Debug.Log("###### Set scan: " + setScan);
    }
}
