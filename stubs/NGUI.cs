// Plain stand-in for NGUI's widgets: not NGUI. It draws nothing; the example's `show` prints what a
// widget holds.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;

	/// <summary>
	/// There are no pixel sizes here, so this changes nothing.
	/// </summary>
	public void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIAtlas : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>
	/// A tap is the OnClick message sent to the tapped object.
	/// </summary>
	public enum Trigger
	{
		OnClick
	}
}
