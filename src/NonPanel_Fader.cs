/*
 * Moves stagePanel's opacity every frame by fadeSpeed per second, toward 1 while fadeLock is false
 * and toward 0 while it is true, and clamps it at each end. fadeIn sets the lock, so it hides the
 * panel; fadeOut clears it, so it shows the panel.
 */
using UnityEngine;

public class NonPanel_Fader : MonoBehaviour
{
    public dfPanel stagePanel;
    public float fadeSpeed = 2;
    public bool fadeLock;

    // Use this for initialization
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

        // With fadeSpeed 2, a full fade takes about half a second. A step can pass the bound, and
        // the clamp just after it pulls the value back on the same frame.
        if (stagePanel.Opacity <= 1 && !fadeLock)
        {
            stagePanel.Opacity += fadeSpeed * Time.deltaTime;
        }
        if (stagePanel.Opacity >= 1 && !fadeLock)
        {
            stagePanel.Opacity = 1;
        }

        if (stagePanel.Opacity >= 0 && fadeLock)
        {
            stagePanel.Opacity -= fadeSpeed * Time.deltaTime;
        }
        if (stagePanel.Opacity <= 0 && fadeLock)
        {
            stagePanel.Opacity = 0;
        }


    }

    public void fadeIn()
    {
        fadeLock = true;
    }

    public void fadeOut()
    {
        fadeLock = false;
    }
}
