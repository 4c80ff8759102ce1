// Stand-in for Unity: UnityEngine.SceneManagement. Scenes are the host's registered build actions; a load
// takes effect at the start of the next frame (EngineHost.Step).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }

		public static void LoadScene(int sceneBuildIndex) { EngineHost.LoadScene(sceneBuildIndex); }

		public static Scene GetActiveScene() { return new Scene { name = EngineHost.ActiveScene, buildIndex = EngineHost.ActiveSceneIndex }; }
	}
}
