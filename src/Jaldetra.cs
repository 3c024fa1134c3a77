using UnityEngine;

/// <summary>
/// Calls through to the controller to loop the Jaldetra animation after its first run, likely from
/// an animation event.
/// </summary>
public class Jaldetra : MonoBehaviour {
    private TargetAnimationController _aniController;

    // Use this for initialization
    void Start() {
        // Needs an object named "Markers" that has a TargetAnimationController.
        GameObject markers = GameObject.Find("Markers");
        _aniController = (TargetAnimationController)markers.GetComponent(typeof(TargetAnimationController));
    }
	
    public void JaldetraDone () {
        _aniController.loopJaldetra();
	}
}
