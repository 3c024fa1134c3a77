/*
 * Switches the splash, congratulations, details, two age form and end panels on and off, and plays
 * background in and out clips around them. A full set reported by GameDetails opens
 * congratulations. The user skips it, or goes on to details and picks an age form. That form
 * closes on cancel, or when GameDetails reports a successful submission, which shows the end
 * panel.
 */
using UnityEngine;

using Vuforia;

// Controls the active views on the screens.
public class ScreenController : MonoBehaviour
{
    // Bools to make sure only 1 congrats is shown for every scan. If done quickly, adds them up.
    private bool _competitionActive;
    /// <summary>
    /// Set by the age choice; Submitted reads it to hide whichever form was opened, so the choice
    /// must come before a submission.
    /// </summary>
    private bool _older;
    private Animator _backgroundController;


    [SerializeField]
    private GameObject _splashScreen;
    [SerializeField]
    private GameObject _congratsScreen;
    [SerializeField]
    private GameObject _detailsScreen;
    [SerializeField]
    private GameObject _olderFormScreen;
    [SerializeField]
    private GameObject _youngerFormScreen;
    [SerializeField]
    private GameObject _endScreen;
    [SerializeField]
    private GameObject _background;

    // Methods
    // Use this for initialization
    public void Start()
    {
        // The background object must carry an Animator; each panel change below restarts one of
        // its clips from the start (layer -1, time 0).
        _backgroundController = _background.GetComponent<Animator>();
        
        // Only the splash panel is visible on launch; every other panel waits for a button or a
        // scan callback.
        _splashScreen.SetActive(true);
        _congratsScreen.SetActive(false);
        _detailsScreen.SetActive(false);
        _olderFormScreen.SetActive(false);
        _youngerFormScreen.SetActive(false);
        _endScreen.SetActive(false);
    }

    // Allow the screen to sleep, usability decision
    public void SetDimScreen()
    {
        Debug.Log("******** Dimming screen **********");
        QCARRuntimeUtilities.ResetSleepMode();
    }

    // Hide the splash screen.
    public void GoClicked()
    {
        _backgroundController.Play("BackgroundOut", -1, 0f);
        _splashScreen.SetActive(false);
    }

    public void SetScanned()
    {
        // A further full set reported while congrats, details or a form is still up is ignored;
        // only Skip, the two cancels or ContinueWithGame clear the flag.
        if (!_competitionActive)
        {
            _backgroundController.Play("BackgroundIn", -1, 0f);
            _congratsScreen.SetActive(true);
            _competitionActive = true;
        }
    }
    public void Skip()
    {
        _backgroundController.Play("BackgroundOut", -1, 0f);
        _congratsScreen.SetActive(false);
        _competitionActive = false;
    }

    public void ContinueToDetails()
    {
        // Leaves the flag set, so no new congratulations can appear while the user fills in
        // details.
        _congratsScreen.SetActive(false);
        _detailsScreen.SetActive(true);
    }

    public void olderCompetition()
    {
        _detailsScreen.SetActive(false);
        _olderFormScreen.SetActive(true);
        // Stores the age choice in GameDetails, which SendToServer later turns into the Older15
        // field.
        Singleton<GameDetails>.Instance.olderThan15 = true;
        _older = true;
    }

    public void youngerCompetition()
    {
        _detailsScreen.SetActive(false);
        _youngerFormScreen.SetActive(true);
        Singleton<GameDetails>.Instance.olderThan15 = false;
        _older = false;
    }

    // Open the terms pages
    public void termsWaltons()
    {
        Application.OpenURL("http://competition.example/WaltonsTerms/");
    }

    public void termsButterfly()
    {
        Application.OpenURL("http://competition.example/ButterflyTerms/");
    }

    // Close the open form
    public void CancelOlder()
    {
        _backgroundController.Play("BackgroundOut", -1, 0f);
        _olderFormScreen.SetActive(false);
        _competitionActive = false;
    }

    public void CancelYounger()
    {
        _backgroundController.Play("BackgroundOut", -1, 0f);
        _youngerFormScreen.SetActive(false);
        _competitionActive = false;
    }

    public void Submitted()
    {
        // Hides the form chosen earlier; the flag stays set until ContinueWithGame clears it and
        // plays the background out.
        if (_older)
        {
            _olderFormScreen.SetActive(false);
        }
        else
        {
            _youngerFormScreen.SetActive(false);
        }
        _endScreen.SetActive(true);
    }

    public void ContinueWithGame()
    {
        _backgroundController.Play("BackgroundOut", -1, 0f);
        _endScreen.SetActive(false);
        _competitionActive = false;
    }
}
