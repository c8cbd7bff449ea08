// Stand-in for the Unity engine, which can't run here: UnityEngine.SceneManagement, which the level select
// imports and doesn't call; scenes load through Application.LoadLevel (Statics.cs).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
