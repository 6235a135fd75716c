/*
 * Hides and disables the exit button when the stored appstore value is "ios".
 */
using UnityEngine;

public class ButtonSwitcher : MonoBehaviour
{
	public dfButton exitButton;

	void Start()
	{
		if (PlayerPrefs.GetString ("appstore") == "ios")
		{
			exitButton.IsEnabled = false;
			exitButton.IsVisible = false;
		}
	}

	void Update()
	{
	}
}
