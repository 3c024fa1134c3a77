/*
 * Turns each text line into one simulated player or device event: tracker reports on image
 * targets, frames run for a wait, messages sent to objects, UI field edits, pause and focus
 * changes, the back key and quitting. Run looks up the object named by the second word and chooses
 * the action by the first word. An unknown first word prints Help.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Passes on what the player does, one command a line, as the engine would.
/// </summary>
public static class Commands
{
    public const string Help = "commands: found NAME, lost NAME, wait SECONDS, press OBJECT METHOD, type OBJECT TEXT, tick OBJECT, minimise, restore, back, quit";

    // Throws on an object that is not there or is not of the command's kind.
    public static void Run(string line)
    {
        // The split gives at most three parts, so the third part keeps its spaces: "type OlderName
        // Ann Lee" gives words[2] = "Ann Lee".
        string[] words = line.Trim().Split(' ', 3);
        // With a single word the target is null, so found, lost, press, type and tick then throw;
        // GameObject.Find also gives null for an unknown name.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        string rest = words.Length > 2 ? words[2] : string.Empty;
        switch (words[0])
        {
            case "found":
                target.GetComponent<TrackableBehaviour>().ReportStatus(TrackableBehaviour.Status.TRACKED);
                break;
            case "lost":
                target.GetComponent<TrackableBehaviour>().ReportStatus(TrackableBehaviour.Status.NOT_FOUND);
                break;
            case "wait":
                // Each RunFrame adds 0.02 to Time.time, so "wait 1.1" runs (int)(1.1 / 0.02) = 55
                // frames; the cast drops any fraction.
                int frames = (int)(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f);
                for (int i = 0; i < frames; i++)
                {
                    Engine.RunFrame();
                }
                break;
            case "press":
                target.SendMessage(rest);
                break;
            case "type":
                target.GetComponent<InputField>().text = rest;
                break;
            case "tick":
                Toggle toggle = target.GetComponent<Toggle>();
                // The value flips, so ticking the same toggle twice leaves it as it was.
                toggle.isOn = !toggle.isOn;
                Debug.Log("[toggle] " + target.name + (toggle.isOn ? " on" : " off"));
                break;
            case "minimise":
                // Focus is lost before the pause here, and restore lifts the pause before focus
                // returns.
                Engine.SendToAll("OnApplicationFocus", false);
                Engine.SendToAll("OnApplicationPause", true);
                break;
            case "restore":
                Engine.SendToAll("OnApplicationPause", false);
                Engine.SendToAll("OnApplicationFocus", true);
                break;
            case "back":
                // The held key is cleared at the end of the next RunFrame, so that frame runs at
                // once to let Update see it.
                Engine.HoldKey(KeyCode.Escape);
                Engine.RunFrame();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Debug.Log(Help);
                break;
        }
    }
}
