// Stand-in for the Unity engine's ads package, which can't run here: UnityEngine.Advertisements, which
// some scripts import and none calls; the ads go through AdsManager (stubs/AdsManager.cs).
namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
