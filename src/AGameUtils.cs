using UnityEngine;

public class AGameUtils
{
	/// <summary>
	/// Opens the player's mail program with a new feedback mail.
	/// </summary>
	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:?subject=Game%20Feedback");
	}
}
