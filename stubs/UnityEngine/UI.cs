// Stand-in for the Unity engine's UI module (UnityEngine.UI): GameManager.cs and Drag.cs name the
// namespace and use nothing from it, so it holds only this placeholder, for the namespace to exist.
namespace UnityEngine.UI
{
	internal static class Placeholder
	{
	}
}
