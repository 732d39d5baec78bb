using System;
using UnityEngine;

public class Support
{
	/// <summary>
	/// Opens a mail to pay support that carries the player's UUID.
	/// </summary>
	public static void OpenMailerForPaySupport()
	{
		Application.OpenURL("mailto:paysupport@paysupport.example?body=" + Uri.EscapeDataString("UUID: " + Globals.UUID));
	}
}
