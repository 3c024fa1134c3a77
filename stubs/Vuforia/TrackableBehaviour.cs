// Stand-in for the Vuforia AR SDK's image target: the host reports what the camera sees, and each
// registered handler is told of the change.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND,
            TRACKED
        }

        private readonly List<ITrackableEventHandler> _handlers = new List<ITrackableEventHandler>();
        private Status _status = Status.NOT_FOUND;

        public string TrackableName { get; set; }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            _handlers.Add(handler);
        }

        // Called by the host when the camera finds or loses the target.
        public void ReportStatus(Status newStatus)
        {
            Status previousStatus = _status;
            _status = newStatus;
            _handlers.ForEach(h => h.OnTrackableStateChanged(previousStatus, newStatus));
        }
    }
}
