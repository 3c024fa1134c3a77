using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    // Private attributes
    private float _startTime;
    /// <summary>
    /// Greater than zero only while a found target is waiting to be confirmed; 0 means nothing is
    /// pending.
    /// </summary>
    private float _elapsedTime;
    private string _imageTargetFound;
    // Animation used to animate the model.
    private TargetAnimationController _aniController;

    // Methods
    
    // Update is called once per frame
    private void Update()
    {
        // On Android
        if(Input.GetKey(KeyCode.Escape))
        {
            // On Android the back button maps to Escape and quits the app.
            Application.Quit();
        }
    }

    // Called every physics update, is like a timer, does not confirm right away.
    void FixedUpdate()
    {
        // Don't acknowledge the find until 1 second has passed in case we lost it.
        if (_startTime > 0)
        {
            // Time.time is the game time at the start of this frame, so the delay follows frame
            // timing.
            _elapsedTime = Time.time - _startTime;
            if (_elapsedTime > 1)
            {
                // Sets _startTime back to 0, so each find is counted once.
                _registerImageTarget();
             
            }
        }
    }

    // Application can objectively write data here so it doesn't do it mid user-scan
    public void OnApplicationQuit() // Write object in the event the app was ended
    {
        Singleton<ReadWriteObject>.Instance.WriteObject();
    }

    /// <summary>
    /// Saves when focus is lost.
    /// </summary>
    public void OnApplicationFocus(bool hasFocus) // Write object in the event the app was minimised
    {
        if(!hasFocus)
        {
            Singleton<ReadWriteObject>.Instance.WriteObject();
        }
    }

    public void OnApplicationPause(bool pause) // Write object in the event the app was minimised
    {
        if (pause)
        {
            Singleton<ReadWriteObject>.Instance.WriteObject();
        }
    }

    // Start when the tracking begins
    public void initialiseApp()
    {

        // Must run before the read, which fills the dictionary init has set up.
        Singleton<GameDetails>.Instance.init();
        Singleton<SendToServer>.Instance.init();

        // Get the script which plays the target animations
        GameObject markers = GameObject.Find("Markers");
        _aniController = (TargetAnimationController)markers.GetComponent(typeof(TargetAnimationController));

        // First place to call ReadObject. If the file does not exist no information will be stored
        if (Singleton<ReadWriteObject>.Instance.fileExists())
        {
            Debug.Log("#### Reading object");
            Singleton<ReadWriteObject>.Instance.ReadObject();
            // Must run after ReadObject, which sets the first key as the starting lowest;
            // setScanNumber then needs the final lowest.
            Singleton<GameDetails>.Instance.findLowestScan();
            Singleton<GameDetails>.Instance.setScanNumber();
        }
        else
        {
            // If the Read function is not run there are no entries put into the hashtable, therefor creating empty
            Debug.Log("#### Creating new object");
            Singleton<GameDetails>.Instance.createEmpty();
        }

        Singleton<GameDetails>.Instance.showResults();
    }

    // Record the name and the time of finding the target and play its animation.
    public void imageTargetFound(string name)
    {
        // A new find within the second restarts the timer and replaces the pending target.
        _startTime = Time.time;
        _imageTargetFound = name;
        _aniController.PlayTargetAnimation(name);
    }

    // Check whether a full set was scanned when the target is lost.
    public void imageTargetLost(string name)
    {
        // Ends the pending find, so a target lost before one second is not counted.
        _startTime = 0;
        Singleton<GameDetails>.Instance.checkFullSetScan();
    }

    // Register the scan once the target stayed found for over a second.
    void _registerImageTarget()
    {
        _startTime = 0;
        Singleton<GameDetails>.Instance.objectScanned(_imageTargetFound);
    }
        
        
}
