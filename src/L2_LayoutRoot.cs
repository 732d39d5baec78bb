using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// The scene's object that holds its layouts and popups, the first child being the first layout.
/// </summary>
public class L2_LayoutRoot : MonoBehaviour
{
	public static GameObject layoutRootObject;

	void Start()
	{
		layoutRootObject = gameObject;
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
		L2.Control.OnSceneStart(transform.GetChild(0).gameObject.name);
	}

	void OnApplicationPause(bool paused)
	{
		if (!paused && L2.Control.GetOnApplicationResumeEvent() != null)
		{
			L2.Control.GetOnApplicationResumeEvent()();
		}
	}
}
