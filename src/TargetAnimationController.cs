/*
 * Plays the animations for scanned image targets: Start looks up one Animator per named scene
 * object, and PlayTargetAnimation maps a target name to the clips it restarts. Clutch drives the
 * single world Animator, while each character target restarts at least a world and a character
 * Animator. Two characters continue afterwards through public calls made by small helper
 * components, which switch Dorvovia's plane and Jaldetra's two Animators to looping clips.
 */
using UnityEngine;

public class TargetAnimationController : MonoBehaviour
{
    // Animation references
    // World
    private Animator _world;
    // Character 1
    private Animator _dorvoviaWorld;
    private Animator _dorvoviaChar;
    private Animator _dorvoviaPlane;
    // Character 2
    private Animator _evritraWorld;
    private Animator _evritraChar;
    // Character 3
    private Animator _cynotraWorld;
    private Animator _cynotraChar;
    // Character 4
    private Animator _brivoniaWorld;
    private Animator _brivoniaChar;
    // Character 5
    private Animator _sharpWorld;
    private Animator _sharpChar;
    // Character 6
    private Animator _jaldetraWorld;
    private Animator _jaldetraChar;
    // Character 7
    private Animator _butterflyWorld;
    private Animator _butterflyChar;


    // Methods
    // Use this for initialization
    void Start()
    {
        // Every lookup below assumes the named object exists and is active; GameObject.Find
        // returns null otherwise, and the GetComponent call then throws, leaving all later
        // Animator fields unset.
        GameObject world = GameObject.Find("world_101");
        _world = world.GetComponent<Animator>();
        GameObject dorvoviaWorld = GameObject.Find("dorvovia_world_101");
        _dorvoviaWorld = dorvoviaWorld.GetComponent<Animator>();
        GameObject dorvoviaChar = GameObject.Find("dorvovia_char_102");
        _dorvoviaChar = dorvoviaChar.GetComponent<Animator>();
        GameObject dorvoviaPlane = GameObject.Find("dorvovia_plane_101");
        _dorvoviaPlane = dorvoviaPlane.GetComponent<Animator>();
        GameObject evritraWorld = GameObject.Find("evritra_world_101");
        _evritraWorld = evritraWorld.GetComponent<Animator>();
        GameObject evritraChar = GameObject.Find("evritra_char_101");
        _evritraChar = evritraChar.GetComponent<Animator>();
        GameObject cynotraWorld = GameObject.Find("cynotra_world_102");
        _cynotraWorld = cynotraWorld.GetComponent<Animator>();
        GameObject cynotraChar = GameObject.Find("cynotra_char_101");
        _cynotraChar = cynotraChar.GetComponent<Animator>();
        GameObject brivoniaWorld = GameObject.Find("brivonia_world_101");
        _brivoniaWorld = brivoniaWorld.GetComponent<Animator>();
        GameObject brivoniaChar = GameObject.Find("brivonia_char_104");
        _brivoniaChar = brivoniaChar.GetComponent<Animator>();
        GameObject sharpWorld = GameObject.Find("sharp_world_101");
        _sharpWorld = sharpWorld.GetComponent<Animator>();
        GameObject sharpChar = GameObject.Find("sharp_char_101");
        _sharpChar = sharpChar.GetComponent<Animator>();
        GameObject jaldetraWorld = GameObject.Find("jaldetra_world_101");
        _jaldetraWorld = jaldetraWorld.GetComponent<Animator>();
        GameObject jaldetraChar = GameObject.Find("jaldetra_char_101");
        _jaldetraChar = jaldetraChar.GetComponent<Animator>();
        GameObject butterflyWorld = GameObject.Find("butterfly_world_102");
        _butterflyWorld = butterflyWorld.GetComponent<Animator>();
        GameObject butterflyChar = GameObject.Find("butterfly_char_101");
        _butterflyChar = butterflyChar.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // Call method to start animation depending on target name.
    public void PlayTargetAnimation(string imageTarget)
    {
        Debug.Log("*** This is what we found: " + imageTarget + " *** ");
        // The case labels match the scanCount keys GameDetails creates, so a target counted there
        // also gets an animation; any other name only reaches the log above.
        switch (imageTarget)
        {
            case "Clutch":
                
                _worldAnimation();
                break;
            
            case "Character_1":
                
                _dorvoviaAnimation();
                break;
            
            case "Character_2":
                
                _evritraAnimation();
                break;
            
            case "Character_3":
                
                _cynotraAnimation();
                break;
            
            case "Character_4":
                
                _brivoniaAnimation();
                break;
            
            case "Character_5":
                
                _sharpAnimation();
                break;
            
            case "Character_6":
                
                _jaldetraAnimation();
                break;
            
            case "Character_7":
                
                _butterflyAnimation();
                break;
        }
    }

    // Play a short world-in animation.
    void _worldAnimation()
    {
        // Layer -1 plays the state on the first layer that has it, and normalized time 0 restarts
        // it from the beginning, so a re-found target replays the clip instead of resuming.
        _world.Play("World_in", -1, 0f);
    }

    // Play this animation as the first in the sequence. The plane's loop
    // is started afterwards through dorvoviaPlane.
    void _dorvoviaAnimation()
    {
        _dorvoviaWorld.Play("Dorvovia_World", -1, 0f);
        _dorvoviaChar.Play("Dorvovia_Char", -1, 0f);
        // Plays the plane clip once; dorvoviaPlane then switches to the loop.
        _dorvoviaPlane.Play("Dorvovia_plane", -1, 0f);
    }

    /// <summary>
    /// Reached through Dorvovia.DorvoviaPlane; it replaces whatever plane state is running with the
    /// loop clip from its start.
    /// </summary>
    public void dorvoviaPlane()
    {
        // A disabled Animator does not advance, so enabling it first lets the loop play even if
        // the component was switched off.
        _dorvoviaPlane.enabled = true;
        _dorvoviaPlane.Play("Dorvovia_plane_loop", -1, 0f);
    }

    void _evritraAnimation()
    {
        _evritraWorld.Play("Evritra_World", -1, 0f);
        _evritraChar.Play("Evritra_Char", -1, 0f);
    }

    void _cynotraAnimation()
    {
        _cynotraWorld.Play("Cynotra_World", -1, 0f);
        _cynotraChar.Play("Cynotra_Char", -1, 0f);
    }

    void _brivoniaAnimation()
    {
        _brivoniaWorld.Play("Brivonia_World", -1, 0f);
        _brivoniaChar.Play("Brivonia_Char", -1, 0f);
    }

    void _sharpAnimation()
    {
        _sharpWorld.Play("Sharp_World", -1, 0f);
        _sharpChar.Play("Sharp_Char", -1, 0f);
    }

    void _jaldetraAnimation()
    {
        _jaldetraWorld.Play("jaldetra_world", -1, 0f);
        _jaldetraChar.Play("Jaldetra_Char", -1, 0f);
    }

    /// <summary>
    /// Reached through Jaldetra.JaldetraDone; both Animators leave their one-shot clips for loop
    /// clips.
    /// </summary>
    public void loopJaldetra()
    {
        // Normalized time 0.1 starts the world loop a tenth of the way through, e.g. 0.3 s into a
        // 3 s clip, while the character loop starts at 0.
        _jaldetraWorld.Play("jaldetra_world_loop", -1, 0.1f);
        _jaldetraChar.Play("Jaldetra_Char_loop", -1, 0f);
    }

    void _butterflyAnimation ()
    {
        // The world clip likewise skips its first tenth while the character clip starts at its
        // beginning, so the world runs 10% ahead of the character.
        _butterflyWorld.Play("Butterfly_World", -1, 0.1f);
        _butterflyChar.Play("Butterfly_Char", -1, 0f);
    }


}
