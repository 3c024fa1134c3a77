using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Builds the scene that the scripts look up by name, as the game's Unity scene holds it.
/// </summary>
public static class Scene
{
    // The eight image targets, the keys of GameDetails.createEmpty.
    public static readonly string[] Targets = { "Clutch", "Character_1", "Character_2", "Character_3", "Character_4", "Character_5", "Character_6", "Character_7" };

    // The animator objects that TargetAnimationController finds on Start.
    private static readonly string[] _animators = { "world_101", "dorvovia_world_101", "dorvovia_char_102", "dorvovia_plane_101", "evritra_world_101", "evritra_char_101", "cynotra_world_102", "cynotra_char_101", "brivonia_world_101", "brivonia_char_104", "sharp_world_101", "sharp_char_101", "jaldetra_world_101", "jaldetra_char_101", "butterfly_world_102", "butterfly_char_101" };

    // A new start: every object goes, the scene is built again, its save file is kept in dataPath
    // and its entries go to serverUrl.
    public static void Load(string dataPath, string serverUrl)
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        Singleton<SendToServer>.Instance.serverUrl = serverUrl;

        GameObject camera = new GameObject("ARCamera");
        camera.AddComponent<QCARBehaviour>();
        camera.AddComponent<TrackingStarted>();
        foreach (string target in Targets)
        {
            GameObject imageTarget = new GameObject(target);
            imageTarget.AddComponent<TrackableBehaviour>().TrackableName = target;
            imageTarget.AddComponent<TargetEventHandler>();
        }

        new GameObject("Markers").AddComponent<TargetAnimationController>();
        foreach (string animator in _animators)
        {
            new GameObject(animator).AddComponent<Animator>();
        }
        GameObject.Find("dorvovia_plane_101").AddComponent<Dorvovia>();
        GameObject.Find("jaldetra_char_101").AddComponent<Jaldetra>();

        ScreenController screens = new GameObject("Canvas").AddComponent<ScreenController>();
        _set(screens, "_splashScreen", new GameObject("SplashScreen"));
        _set(screens, "_congratsScreen", new GameObject("CongratsScreen"));
        _set(screens, "_detailsScreen", new GameObject("DetailsScreen"));
        _set(screens, "_olderFormScreen", _form("Older"));
        _set(screens, "_youngerFormScreen", _form("Younger"));
        _set(screens, "_endScreen", new GameObject("EndScreen"));
        _set(screens, "_background", _add<Animator>("Background").gameObject);
    }

    // A form screen with CheckForm, its fields named after the form, e.g. "OlderName".
    static GameObject _form(string age)
    {
        CheckForm form = new GameObject("Form" + age).AddComponent<CheckForm>();
        _set(form, "_nameField", _add<InputField>(age + "Name"));
        _set(form, "_emailField", _add<InputField>(age + "Email"));
        _set(form, "_mobileField", _add<InputField>(age + "Mobile"));
        _set(form, "_receiptField", _add<InputField>(age + "Receipt"));
        _set(form, "_commsToggle", _add<Toggle>(age + "Comms"));
        _set(form, "_waltonsTermsToggle", _add<Toggle>(age + "WaltonsTerms"));
        _set(form, "_butterflyTermsToggle", _add<Toggle>(age + "ButterflyTerms"));
        _set(form, "_message", _add<Text>(age + "Message"));
        return form.gameObject;
    }

    static T _add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    // Sets a serialized private field, as the engine's loader does.
    static void _set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
