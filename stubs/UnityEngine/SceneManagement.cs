// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement).

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene (string sceneName) => Engine.Load (sceneName);
	}
}
