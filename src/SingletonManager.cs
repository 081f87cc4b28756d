/*
 * Creates, on first request, one GameObject named -SingletonManager that is kept across scene
 * loads, and returns it so Singleton components can be added to it.
 */
using UnityEngine;

public class SingletonManager{

	private static GameObject _gameobject = null;

    public static GameObject gameobject {
		get {
		if( _gameobject==null )
		{
            _gameobject = new GameObject("-SingletonManager");
            Object.DontDestroyOnLoad(_gameobject);
            } 
            return _gameobject;
        }
	}

}
