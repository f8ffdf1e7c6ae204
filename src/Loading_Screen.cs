using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shown while a scene loads: it loads the scene that it names as soon as it is shown.
/// </summary>
public class Loading_Screen : MonoBehaviour {

	public string ref_SceneName;

	void OnEnable () {
		SceneManager.LoadScene (ref_SceneName);
	}
}
