/*
 * Runs a menu made of panels by sending them fadeIn and fadeOut messages and setting visibility
 * flags. Start waits one second before fadeStarter sets fadelock; before that Update fills the
 * logo, and afterwards it fades num2Logo in. The static toWorldN flags and toMainWorldScreen are
 * one-shot requests: the Update after one is set clears it and runs a fixed panel sequence. Escape
 * runs a sequence that closes the stage, logo and store panels and brings back the main panel.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{

    public dfSprite num2Logo;
    public dfSprite logo;


    public GameObject topPanel;
    public GameObject logoPanel;
    public GameObject storePaneel2Obj;
    public dfScrollPanel stage1Panel;
    public dfScrollPanel stage2Panel;
    public dfScrollPanel stage3Panel;
    public dfScrollPanel stage4Panel;
    public dfScrollPanel stage5Panel;
    public dfScrollPanel stage6Panel;
    public dfScrollPanel SSPanel;
    public dfPanel StagesPanel;
    public dfPanel MainPanel;
    public dfPanel StorePanel;
    public dfLabel menuLabelButton;
    public dfLabel stageLabelButton;

    public GameObject stage1PanelObj;
    public GameObject stage2PanelObj;
    public GameObject stage3PanelObj;
    public GameObject stage4PanelObj;
    public GameObject stage5PanelObj;
    public GameObject stage6PanelObj;

    public AudioClip beep;

    public dfLabel pageLabel;

    /// <summary>
    /// False for the first second, while the logo fills. Once fadeStarter sets it true, num2Logo
    /// fades in instead.
    /// </summary>
    public bool fadelock;
    /// <summary>
    /// Each flag is cleared before its sequence runs, so one request produces one transition even
    /// though Update checks every frame.
    /// </summary>
    public static bool toWorld1lock;
    public static bool toWorld2lock;
    public static bool toWorld3lock;
    public static bool toWorld4lock;
    public static bool toWorld5lock;
    public static bool toWorld6lock;
    public static bool toMainWorldScreen = false;

    // Use this for initialization
    void Start()
    {
        Invoke("fadeStarter", 1);
    }

    // Update is called once per frame
    void Update()
    {
        // Order matters here: stage1PanelOff sends SSPanel fadeOut, and backToMenu then sends it
        // fadeIn. With receivers that only store a flag, as the faders in this program do, the
        // later message is the one in effect.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            stage1PanelOff();
            MainPanelOn();
            backToMenu();
            logoPanelOff();
            storePanelOff();
        }
        if (num2Logo.Opacity < 1 && fadelock)
        {
            // Rises 1 per second, so a full fade takes about one second. The last step can pass 1
            // slightly, because there is no clamp.
            num2Logo.Opacity += 1 * Time.deltaTime;
        }
        if (!fadelock)
        {
            // Also 1 per second, so the fill is close to full by the time the one-second Invoke
            // sets fadelock. The fill is not capped here.
            logo.FillAmount += 1 * Time.deltaTime;
        }
        // Helper calls beep as well: stage2PanelOn to stage6PanelOn and StagesPanelOn each play
        // beepSound. The number of beeps therefore depends on which helpers a sequence calls.
        if (toWorld1lock)
        {
            print("starting int world 1");
            beepSound();
            toWorld1lock = false;
            StagesPanel.IsEnabled = true;
            StagesPanel.IsVisible = true;
            StagesPanel.SendMessage("fadeOut");
            stage1PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        if (toWorld2lock)
        {
            print("starting int world 2");
            beepSound();
            toWorld2lock = false;
            stage2Panel.IsEnabled = true;
            stage2Panel.IsVisible = true;
            stage2PanelObj.SendMessage("fadeOut");
            stage2PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        if (toWorld3lock)
        {
            print("starting int world 3");
            beepSound();
            toWorld3lock = false;
            stage3Panel.IsEnabled = true;
            stage3Panel.IsVisible = true;
            stage3PanelObj.SendMessage("fadeOut");
            stage3PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        if (toWorld4lock)
        {
            print("starting int world 4");
            beepSound();
            toWorld4lock = false;
            stage4Panel.IsEnabled = true;
            stage4Panel.IsVisible = true;
            StagesPanelOn();
            stage4PanelObj.SendMessage("fadeOut");
            stage4PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        if (toWorld5lock)
        {
            print("starting int world 5");
            beepSound();
            toWorld5lock = false;
            stage5Panel.IsEnabled = true;
            stage5Panel.IsVisible = true;
            StagesPanelOn();
            stage5PanelObj.SendMessage("fadeOut");
            stage5PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        if (toWorld6lock)
        {

            print("starting int world 5");
            beepSound();
            toWorld6lock = false;
            stage6Panel.IsEnabled = true;
            stage6Panel.IsVisible = true;
            StagesPanelOn();
            stage6PanelObj.SendMessage("fadeOut");
            stage6PanelOn();
            SSPanel.SendMessage("fadeIn");
            MainPanel.SendMessage("fadeIn");
            topPanelOff();
            logoPanelOn();

        }
        // Brings back the main world screen: invokeMainPanel turns the stages panel on and fades
        // SSPanel, then the store, logo and top panels get their messages.
        if (toMainWorldScreen)
        {
            toMainWorldScreen = false;
            MainPanel.SendMessage("fadeIn");
            invokeMainPanel();
            storePanelOn();
            logoPanelOn();
            topPanelOn();
        }
    }

    /// <summary>
    /// Called by name through the Invoke in Start, one second after the menu starts.
    /// </summary>
    public void fadeStarter()
    {
        fadelock = true;
    }

    public void beepSound()
    {
        AudioSource.PlayClipAtPoint(beep, transform.position);
    }

    public void stage1PanelOn()
    {
        stage1Panel.IsEnabled = true;
        stage1Panel.IsVisible = true;
        stage1PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");

    }

    /// <summary>
    /// Sends fadeIn to all six stage objects, not only stage 1, so one call closes whichever stage
    /// view is open.
    /// </summary>
    public void stage1PanelOff()
    {
        beepSound();
        stage1PanelObj.SendMessage("fadeIn");
        stage2PanelObj.SendMessage("fadeIn");
        stage3PanelObj.SendMessage("fadeIn");
        stage4PanelObj.SendMessage("fadeIn");
        stage5PanelObj.SendMessage("fadeIn");
        stage6PanelObj.SendMessage("fadeIn");
        SSPanel.SendMessage("fadeOut");
    }

    public void stage2PanelOn()
    {
        beepSound();
        stage2Panel.IsEnabled = true;
        stage2Panel.IsVisible = true;
        stage2PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");
    }

    public void stage3PanelOn()
    {
        beepSound();
        stage3Panel.IsEnabled = true;
        stage3Panel.IsVisible = true;
        stage3PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");

    }

    public void stage4PanelOn()
    {
        beepSound();
        stage4Panel.IsEnabled = true;
        stage4Panel.IsVisible = true;
        stage4PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");
    }

    public void stage5PanelOn()
    {
        beepSound();
        stage5Panel.IsEnabled = true;
        stage5Panel.IsVisible = true;
        stage5PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");
    }

    public void stage6PanelOn()
    {
        beepSound();
        stage6Panel.IsEnabled = true;
        stage6Panel.IsVisible = true;
        stage6PanelObj.SendMessage("fadeOut");
        SSPanel.SendMessage("fadeIn");
    }

    public void SSPanelOn()
    {
        beepSound();
        SSPanel.IsEnabled = true;
        SSPanel.IsVisible = true;
        SSPanel.SendMessage("fadeOut");
    }

    /// <summary>
    /// Also makes the menu label button visible and enabled, and StagesPanelOff reverses that.
    /// </summary>
    public void StagesPanelOn()
    {
        beepSound();
        menuLabelButton.IsVisible = true;
        menuLabelButton.IsEnabled = true;
        StagesPanel.IsEnabled = true;
        StagesPanel.IsVisible = true;
        StagesPanel.SendMessage("fadeOut");
    }

    /// <summary>
    /// Hides the panel at once and then sends fadeIn, so the opacity change happens while it is
    /// hidden.
    /// </summary>
    public void StagesPanelOff()
    {
        beepSound();
        menuLabelButton.IsVisible = false;
        menuLabelButton.IsEnabled = false;
        StagesPanel.IsVisible = false;
        StagesPanel.SendMessage("fadeIn");
    }

    public void topPanelOn()
    {
        topPanel.SendMessage("fadeOut");
    }

    public void topPanelOff()
    {
        topPanel.SendMessage("fadeIn");
    }

    /// <summary>
    /// MainPanelOn runs before the fadeOut message, so the panel is visible while its opacity
    /// changes.
    /// </summary>
    public void backToMenu()
    {
        SSPanel.SendMessage("fadeIn");
        MainPanelOn();
        MainPanel.SendMessage("fadeOut");
        topPanelOff();
    }

    public void logoPanelOn()
    {
        logoPanel.SendMessage("fadeIn");
    }

    public void logoPanelOff()
    {
        logoPanel.SendMessage("fadeOut");
    }

    public void invokeMainPanel()
    {
        beepSound();
        StagesPanelOn();
        MainPanel.SendMessage("fadeIn");
        SSPanel.SendMessage("fadeOut");
    }

    public void MainPanelOff()
    {
        MainPanel.IsVisible = false;
    }

    public void MainPanelOn()
    {
        MainPanel.IsVisible = true;
    }

    /// <summary>
    /// Page text is fixed for a two-page view; pageBack's text begins with a space.
    /// </summary>
    public void pageFWD()
    {
        pageLabel.Text = "2 of 2";
    }

    public void pageBack()
    {
        pageLabel.Text = " 1 of 2";
    }

    /// <summary>
    /// storePanelOff sends fadeIn and storePanelOn sends fadeOut, the same pairing the other panel
    /// helpers use.
    /// </summary>
    public void storePanelOff()
    {
        storePaneel2Obj.SendMessage("fadeIn");
    }

    public void storePanelOn()
    {
        storePaneel2Obj.SendMessage("fadeOut");
    }
}
