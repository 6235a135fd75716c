/*
 * Moves panel opacity toward 1 while on_Off is set and toward 0 otherwise, at one unit per second,
 * clamped to 0..1. panelOn and panelOff flip the flag; Scenes.BackFromPlaying sends them.
 */
using UnityEngine;

public class PanelFader : MonoBehaviour {
	public dfPanel panel;
	public bool on_Off;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!on_Off)
		{
			panel.Opacity -= 1f * Time.deltaTime;
			if(panel.Opacity <= 0)
			{
				panel.Opacity = 0f;
			}
		}
		if(on_Off)
		{
			panel.Opacity += 1f * Time.deltaTime;
			if(panel.Opacity >= 1)
			{
				panel.Opacity = 1f;
			}
		}
	}

	public void panelOn ()
	{
		on_Off = true;
	}
	public void panelOff ()
	{
		on_Off = false;
	}
}
