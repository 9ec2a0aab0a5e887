using UnityEngine;

public class Singletone<T> where T : MonoBehaviour {

	static T _instance;

	// Made on first use, on a new GameObject named after T.
	public static T instance {
		get {
			if(_instance == null){
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
