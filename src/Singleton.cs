using UnityEngine;

/// <summary>
/// One instance of T reached from every scene: the scene's own T if there is one, else a new
/// object that carries it. Either way it is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();
				if (_instance == null) {
					_instance = new GameObject (typeof (T).Name).AddComponent<T> ();
				}
				DontDestroyOnLoad (_instance.gameObject);
			}
			return _instance;
		}
	}
}
