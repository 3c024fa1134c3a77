// Stand-in for the Vuforia AR SDK's camera: tracking begins in its Start and calls the callbacks
// registered for it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public class QCARBehaviour : MonoBehaviour
    {
        private readonly List<Action> _startedCallbacks = new List<Action>();
        private bool _tracking;

        // A callback registered once tracking has begun is called at once.
        public void RegisterQCARStartedCallback(Action callback)
        {
            if (_tracking)
            {
                callback();
            }
            else
            {
                _startedCallbacks.Add(callback);
            }
        }

        void Start()
        {
            _tracking = true;
            QCARRuntimeUtilities.sleepAllowed = false;
            Debug.Log("[tracking] the camera tracks; the screen is kept awake");
            _startedCallbacks.ForEach(c => c());
        }
    }
}
