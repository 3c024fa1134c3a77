using UnityEngine;
using Vuforia;

/// <summary>
/// On each image target: tells the GameManager when the target is found or lost.
/// </summary>
public class TargetEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour _trackableBehaviour;

    void Start()
    {
        _trackableBehaviour = GetComponent<TrackableBehaviour>();
        _trackableBehaviour.RegisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.TRACKED)
        {
            Singleton<GameManager>.Instance.imageTargetFound(_trackableBehaviour.TrackableName);
        }
        else
        {
            Singleton<GameManager>.Instance.imageTargetLost(_trackableBehaviour.TrackableName);
        }
    }
}
