/*
 * Keeps one shared instance per component type: Instance finds an existing component or creates an
 * object for it, while Awake registers the first to wake, keeps it across scene loads and destroys
 * the object of any that wakes once an instance is already set.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
 
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                      _instance = go.AddComponent<T>();
                }
            }
            return _instance;
        }
     }
 
    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
