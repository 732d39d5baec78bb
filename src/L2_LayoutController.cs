using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// A layout or popup under the scene's layout root; L2.Control shows and leaves it.
/// </summary>
public class L2_LayoutController : MonoBehaviour
{
	internal bool initialized;

	/// <summary>
	/// Runs the first time the layout is shown.
	/// </summary>
	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Runs each time the layout is shown.
	/// </summary>
	public virtual void OnActiveLayout()
	{
	}

	/// <summary>
	/// Runs every frame while the layout is shown.
	/// </summary>
	public virtual void Loop()
	{
	}

	public virtual void OnLeaveLayout()
	{
	}

	void Update()
	{
		Loop();
	}

	public GameObject Find(string path)
	{
		Transform found = transform.Find(path);
		return found == null ? null : found.gameObject;
	}

	public void Show(string path)
	{
		Find(path).SetActive(true);
	}

	public void Hide(string path)
	{
		Find(path).SetActive(false);
	}

	public UILabel FindUILabel(string path)
	{
		return Find(path).GetComponent<UILabel>();
	}

	public UISprite FindUISprite(string path)
	{
		return Find(path).GetComponent<UISprite>();
	}

	/// <summary>
	/// The layout or popup of that name under the layout root.
	/// </summary>
	public L2_LayoutController GetLayout(string name)
	{
		return L2_LayoutRoot.layoutRootObject.transform.Find(name).GetComponent<L2_LayoutController>();
	}

	/// <summary>
	/// The object shows only on that platform.
	/// </summary>
	public void MonoPlatFormObject(L2.PlatformMode mode, GameObject target)
	{
		target.SetActive(L2.platformMode == mode);
	}
}
