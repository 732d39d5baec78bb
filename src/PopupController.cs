/// <summary>
/// A popup under the layout root, shown over the layout.
/// </summary>
public class PopupController : L2_LayoutController
{
	public void OpenPopup()
	{
		gameObject.SetActive(true);
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
