/*
 * Gives components single-instance access. Instance returns the most recently constructed instance
 * or, if there is none, adds a new T component to the shared persistent SingletonManager object.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : class
{
    protected static T _instance;
    
    public Singleton()
    {
        // Runs on every construction, so the most recently constructed component of type T becomes
        // the instance.
        _instance = this as T;
	}

    public static T Instance
    {

        get
        {
            if (_instance == null)
            {
                _instance = SingletonManager.gameobject.AddComponent(typeof(T)) as T;
            }
            return _instance;
        }
    }

    public static void Instantiate()
    {
        _instance = Instance;
    }

}
