using UnityEngine;
using com.dornetro.unityLibraries;

/// <summary>
/// The header, the bottom menu, the connecting overlay and the shared popups of the scene's
/// GlobalLayout object.
/// </summary>
public class GlobalLayoutController : MonoBehaviour
{
	/// <summary>
	/// Runs when the server-error popup's retry button is tapped.
	/// </summary>
	public static System.Action serverErrorRetryAction;
	static GlobalLayoutController instance;

	void Awake()
	{
		instance = this;
		SetActive("Connecting", false);
		SetActive("Popup_DiaTarinai", false);
		SetActive("Popup_ServerError", false);
		L2.ClickEvent.SetOnClickEvent(transform.Find("Popup_ServerError/ButtonRetry"), () => {
			SetActive("Popup_ServerError", false);
			serverErrorRetryAction();
		});
	}

	static void SetActive(string path, bool active)
	{
		instance.transform.Find(path).gameObject.SetActive(active);
	}

	public static void SetHeaderActive(bool active)
	{
		SetActive("Header", active);
	}

	public static void SetBottomButtonActive(bool active)
	{
		SetActive("BottomButton", active);
	}

	/// <summary>
	/// Whether bottom menu button number is unlocked, from the saved data.
	/// </summary>
	public static bool IsBottomOpen(int number)
	{
		return L2.RaidPlayerPrefs.GetBool("BottomOpen" + number, false);
	}

	public static void ViewDiaTarinaiPopup()
	{
		SetActive("Popup_DiaTarinai", true);
	}

	public static void ViewConnecting()
	{
		SetActive("Connecting", true);
	}

	public static void HideConnecting()
	{
		SetActive("Connecting", false);
	}

	public static void ViewServerError()
	{
		SetActive("Popup_ServerError", true);
	}
}
