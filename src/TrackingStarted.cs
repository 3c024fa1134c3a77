using UnityEngine;
using Vuforia;

/// <summary>
/// On the AR camera: starts the game once the tracking begins.
/// </summary>
public class TrackingStarted : MonoBehaviour
{
    void Start()
    {
        GetComponent<QCARBehaviour>().RegisterQCARStartedCallback(_onTrackingStarted);
    }

    void _onTrackingStarted()
    {
        Singleton<GameManager>.Instance.initialiseApp();
    }
}
