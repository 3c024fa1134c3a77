/*
 * Looks up the controller on the Markers object at start, then forwards DorvoviaPlane to start the
 * plane loop.
 */
using UnityEngine;

public class Dorvovia : MonoBehaviour {
    private TargetAnimationController _aniController;

    void Start () {
        GameObject markers = GameObject.Find("Markers");
        _aniController = (TargetAnimationController)markers.GetComponent(typeof(TargetAnimationController));
    }
	
    public void DorvoviaPlane()
    {
        _aniController.dorvoviaPlane();
    }
}
