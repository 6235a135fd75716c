/*
 * Handles world unlocking on the menu, with a star currency stored in PlayerPrefs under "stars".
 * Start reads "Lep_StageOver", the count of bought worlds, and opens that many entries of worlds
 * and worldBlocks. Update reloads the star count every frame and shows it. An UnlockWorld_N call
 * sets the price text and activates only that world's confirm button; UnlockWorld_Yes_N then
 * checks the stars and a finish flag before it deducts, saves and raises Lep_StageOver. The fade
 * helpers only pass fadeIn or fadeOut messages to panels.
 */
using UnityEngine;

public class Lep_Main_UI : MonoBehaviour
{
    public dfPanel MainPanel;
    public dfPanel LevelsPanel;
    public dfPanel stagePanel_1;
    public dfPanel stagePanel_2;
    public dfPanel stagePanel_3;
    public dfPanel stagePanel_4;
    public dfPanel stagePanel_5;
    public dfPanel messagePanel;
    public dfPanel storePanel;
    public dfPanel notBuyWorld;

    public dfScrollPanel worldPanel;

    public dfLabel stage_Label_1;
    public dfLabel stage_Label_2;
    public dfLabel stage_Label_3;
    public dfLabel stage_Label_4;
    public dfLabel stage_Label_5;
    public dfLabel starsCounter;
    public dfLabel worldPriceLabel;
    public dfButton yes_W2;
    public dfButton yes_W3;
    public dfButton yes_W4;
    public dfButton yes_W5;
    /// <summary>
    /// Paired with worldBlocks by index: entry i is world i+2, so UnlockWorld_Yes_2 opens index 0.
    /// Start reaches index 4 when Lep_StageOver is 5, so both arrays need five entries.
    /// </summary>
    public dfButton[] worlds;
    public dfPanel[] worldBlocks;

    /// <summary>
    /// Cached copy of the saved count; Update overwrites it every frame, so a change that is not
    /// written to PlayerPrefs is lost on the next frame.
    /// </summary>
    public int stars;

    /// <summary>
    /// A static one-shot flag: when Start finds it set, it clears it and switches the levels and
    /// main panels.
    /// </summary>
    public static bool worldDone;

    public GameObject coinFab;

    public AudioClip gameMusic;
    public AudioClip unlockWorldSound;

    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 for a missing key, so a first run starts with no stars.
        stars = PlayerPrefs.GetInt("stars");

        if (worldDone)
        {
            worldDone = false;
            LevelsfadeOut();
            mainfadeIn();
        }

        // A missing key reads as 0 and opens nothing. A value k opens indices 0 to k-1, for
        // example 3 opens worlds[0] to worlds[2]. Values above 5 match no branch.
        if (PlayerPrefs.GetInt("Lep_StageOver") == 1)
        {
            // Change sprites to unlocked and remove block
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
        }
        if (PlayerPrefs.GetInt("Lep_StageOver") == 2)
        {
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
            worlds[1].IsEnabled = true;
            worldBlocks[1].IsEnabled = false;
            worldBlocks[1].IsVisible = false;
        }
        if (PlayerPrefs.GetInt("Lep_StageOver") == 3)
        {
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
            worlds[1].IsEnabled = true;
            worldBlocks[1].IsEnabled = false;
            worldBlocks[1].IsVisible = false;
            worlds[2].IsEnabled = true;
            worldBlocks[2].IsEnabled = false;
            worldBlocks[2].IsVisible = false;
        }
        if (PlayerPrefs.GetInt("Lep_StageOver") == 4)
        {
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
            worlds[1].IsEnabled = true;
            worldBlocks[1].IsEnabled = false;
            worldBlocks[1].IsVisible = false;
            worlds[2].IsEnabled = true;
            worldBlocks[2].IsEnabled = false;
            worldBlocks[2].IsVisible = false;
            worlds[3].IsEnabled = true;
            worldBlocks[3].IsEnabled = false;
            worldBlocks[3].IsVisible = false;
        }
        if (PlayerPrefs.GetInt("Lep_StageOver") == 5)
        {
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
            worlds[1].IsEnabled = true;
            worldBlocks[1].IsEnabled = false;
            worldBlocks[1].IsVisible = false;
            worlds[2].IsEnabled = true;
            worldBlocks[2].IsEnabled = false;
            worldBlocks[2].IsVisible = false;
            worlds[3].IsEnabled = true;
            worldBlocks[3].IsEnabled = false;
            worldBlocks[3].IsVisible = false;
            worlds[4].IsEnabled = true;
            worldBlocks[4].IsEnabled = false;
            worldBlocks[4].IsVisible = false;
        }

    }



    // Update is called once per frame
    void Update()
    {

        // Reading each frame keeps the label in step with any change made through PlayerPrefs,
        // including the purchases below.
        stars = PlayerPrefs.GetInt("stars");

        starsCounter.Text = stars.ToString();

        if (Input.GetKey(KeyCode.S)) {
            PlayerPrefs.SetInt("stars", 10000);
            stars = PlayerPrefs.GetInt("stars");
        }
    }

    /// <summary>
    /// Sets the panel visible before sending the message, so the opacity change can be seen. The
    /// fader components in this program raise opacity on fadeOut and lower it on fadeIn.
    /// </summary>
    public void mainfadeOut()
    {
        MainPanel.IsVisible = true;
        MainPanel.SendMessage("fadeOut");
    }

    public void mainfadeIn()
    {
        MainPanel.SendMessage("fadeIn");
    }

    public void worldfadeOut()
    {
        worldPanel.IsVisible = true;
        worldPanel.SendMessage("fadeOut");
    }

    public void worldfadeIn()
    {
        worldPanel.SendMessage("fadeIn");
    }

    public void storefadeOut()
    {
        storePanel.SendMessage("fadeOut");
    }

    public void storefadeIn()
    {
        storePanel.SendMessage("fadeIn");
    }

    public void LevelsfadeOut()
    {
        LevelsPanel.IsVisible = true;
        LevelsPanel.SendMessage("fadeOut");
    }

    public void LevelsfadeIn()
    {
        LevelsPanel.SendMessage("fadeIn");
    }

    /// <summary>
    /// Shows stage panel 1 and its label. stageFader_In_1 undoes both, and the other four pairs do
    /// the same for their numbers.
    /// </summary>
    public void stageFader_1()
    {
        stagePanel_1.IsVisible = true;
        stagePanel_1.SendMessage("fadeOut");
        stage_Label_1.IsVisible = true;
    }

    public void stageFader_In_1()
    {
        stagePanel_1.SendMessage("fadeIn");
        stage_Label_1.IsVisible = false;
    }

    public void stageFader_2()
    {
        stagePanel_2.IsVisible = true;
        stagePanel_2.SendMessage("fadeOut");
        stage_Label_2.IsVisible = true;
    }

    public void stageFader_In_2()
    {
        stagePanel_2.SendMessage("fadeIn");
        stage_Label_2.IsVisible = false;
    }

    public void stageFader_3()
    {
        stagePanel_3.IsVisible = true;
        stagePanel_3.SendMessage("fadeOut");
        stage_Label_3.IsVisible = true;
    }

    public void stageFader_In_3()
    {
        stagePanel_3.SendMessage("fadeIn");
        stage_Label_3.IsVisible = false;
    }

    public void stageFader_4()
    {
        stagePanel_4.IsVisible = true;
        stagePanel_4.SendMessage("fadeOut");
        stage_Label_4.IsVisible = true;
    }

    public void stageFader_In_4()
    {
        stagePanel_4.SendMessage("fadeIn");
        stage_Label_4.IsVisible = false;
    }

    public void stageFader_5()
    {
        stagePanel_5.IsVisible = true;
        stagePanel_5.SendMessage("fadeOut");
        stage_Label_5.IsVisible = true;
    }

    public void stageFader_In_5()
    {
        stagePanel_5.SendMessage("fadeIn");
        stage_Label_5.IsVisible = false;
    }

    /// <summary>
    /// One confirmation dialog serves all worlds: each UnlockWorld_N writes its price and leaves
    /// only its own yes button visible and enabled. The price text is display only; the amount
    /// actually charged is the constant in the matching UnlockWorld_Yes_N, so the two must be
    /// changed together.
    /// </summary>
    public void UnlockWorld_2()
    {
        worldPriceLabel.Text = "30";
        yes_W2.IsVisible = true;
        yes_W2.IsEnabled = true;
        yes_W3.IsVisible = false;
        yes_W3.IsEnabled = false;
        yes_W4.IsVisible = false;
        yes_W4.IsEnabled = false;
        yes_W5.IsVisible = false;
        yes_W5.IsEnabled = false;
    }

    public void UnlockWorld_3()
    {
        worldPriceLabel.Text = "80";
        yes_W3.IsVisible = true;
        yes_W3.IsEnabled = true;
        yes_W2.IsVisible = false;
        yes_W2.IsEnabled = false;
        yes_W4.IsVisible = false;
        yes_W4.IsEnabled = false;
        yes_W5.IsVisible = false;
        yes_W5.IsEnabled = false;
    }

    public void UnlockWorld_4()
    {
        worldPriceLabel.Text = "300";
        yes_W4.IsVisible = true;
        yes_W4.IsEnabled = true;
        yes_W2.IsVisible = false;
        yes_W2.IsEnabled = false;
        yes_W3.IsVisible = false;
        yes_W3.IsEnabled = false;
        yes_W5.IsVisible = false;
        yes_W5.IsEnabled = false;
    }

    public void UnlockWorld_5()
    {
        worldPriceLabel.Text = "400";
        yes_W5.IsVisible = true;
        yes_W5.IsEnabled = true;
        yes_W2.IsVisible = false;
        yes_W2.IsEnabled = false;
        yes_W3.IsVisible = false;
        yes_W3.IsEnabled = false;
        yes_W4.IsVisible = false;
        yes_W4.IsEnabled = false;
    }

    /// <summary>
    /// Three outcomes. For example, with 45 stars and CJ_World1Finish at 1, stars drop to 15 and
    /// Lep_StageOver becomes 1. With 45 stars and the flag at 0, the not-allowed panel shows for 3
    /// seconds. With 20 stars, the not-enough panel shows whatever the flag holds. With enough
    /// stars and a flag value other than 0 or 1, the last branch shows the not-enough panel.
    /// </summary>
    public void UnlockWorld_Yes_2()
    {
        if (stars >= 30 && PlayerPrefs.GetInt("CJ_World1Finish") == 1)
        {
            PlayerPrefs.SetInt("Lep_StageOver", 1);
            // Change sprites to unlocked and remove block
            worlds[0].IsEnabled = true;
            worldBlocks[0].IsEnabled = false;
            worldBlocks[0].IsVisible = false;
            // Spawns the coin prefab over the opened world button, using this object's rotation.
            Instantiate(coinFab, worlds[0].transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(unlockWorldSound, transform.position);
            stars -= 30;
            // Saves first and then reads back, so the cache matches what Update will load next
            // frame.
            PlayerPrefs.SetInt("stars", stars);
            stars = PlayerPrefs.GetInt("stars");
        }
        else if (stars >= 30 && PlayerPrefs.GetInt("CJ_World1Finish") == 0)
        {
            notBuyWorld.IsVisible = true;
            // Invoke finds the method by its name string, so renaming hideNotBuyWorldMessage stops
            // the panel from hiding, with no compile error.
            Invoke("hideNotBuyWorldMessage", 3);
        }
        else
        {
            messagePanel.IsVisible = true;
            Invoke("hideMessagePanel", 3);
        }
    }

    /// <summary>
    /// Same flow as UnlockWorld_Yes_2 with a price of 80, the CJ_World2Finish flag, index 1 and
    /// Lep_StageOver 2.
    /// </summary>
    public void UnlockWorld_Yes_3()
    {
        if (stars >= 80 && PlayerPrefs.GetInt("CJ_World2Finish") == 1)
        {
            PlayerPrefs.SetInt("Lep_StageOver", 2);
            // Change sprites to unlocked and remove block
            worlds[1].IsEnabled = true;
            worldBlocks[1].IsEnabled = false;
            worldBlocks[1].IsVisible = false;
            Instantiate(coinFab, worlds[1].transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(unlockWorldSound, transform.position);
            stars -= 80;

            PlayerPrefs.SetInt("stars", stars);
            stars = PlayerPrefs.GetInt("stars");
        }
        else if (stars >= 80 && PlayerPrefs.GetInt("CJ_World2Finish") == 0)
        {
            notBuyWorld.IsVisible = true;
            Invoke("hideNotBuyWorldMessage", 3);
        }
        else
        {
            messagePanel.IsVisible = true;
            Invoke("hideMessagePanel", 3);
        }
    }

    /// <summary>
    /// Same flow with a price of 300, CJ_World3Finish, index 2 and Lep_StageOver 3.
    /// </summary>
    public void UnlockWorld_Yes_4()
    {
        if (stars >= 300 && PlayerPrefs.GetInt("CJ_World3Finish") == 1)
        {
            PlayerPrefs.SetInt("Lep_StageOver", 3);
            // Change sprites to unlocked and remove block
            worlds[2].IsEnabled = true;
            worldBlocks[2].IsEnabled = false;
            worldBlocks[2].IsVisible = false;
            Instantiate(coinFab, worlds[2].transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(unlockWorldSound, transform.position);
            stars -= 300;
            PlayerPrefs.SetInt("stars", stars);
            stars = PlayerPrefs.GetInt("stars");
        }
        else if (stars >= 300 && PlayerPrefs.GetInt("CJ_World3Finish") == 0)
        {
            notBuyWorld.IsVisible = true;
            Invoke("hideNotBuyWorldMessage", 3);
        }
        else
        {
            messagePanel.IsVisible = true;
            Invoke("hideMessagePanel", 3);
        }
    }

    /// <summary>
    /// Same flow with a price of 400, CJ_World4Finish, index 3 and Lep_StageOver 4, the highest
    /// value any purchase here writes.
    /// </summary>
    public void UnlockWorld_Yes_5()
    {
        if (stars >= 400 && PlayerPrefs.GetInt("CJ_World4Finish") == 1)
        {
            PlayerPrefs.SetInt("Lep_StageOver", 4);
            // Change sprites to unlocked and remove block
            worlds[3].IsEnabled = true;
            worldBlocks[3].IsEnabled = false;
            worldBlocks[3].IsVisible = false;
            Instantiate(coinFab, worlds[3].transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(unlockWorldSound, transform.position);
            stars -= 400;
            PlayerPrefs.SetInt("stars", stars);
            stars = PlayerPrefs.GetInt("stars");
        }
        else if (stars >= 400 && PlayerPrefs.GetInt("CJ_World4Finish") == 0)
        {
            notBuyWorld.IsVisible = true;
            Invoke("hideNotBuyWorldMessage", 3);
        }
        else
        {
            messagePanel.IsVisible = true;
            Invoke("hideMessagePanel", 3);
        }
    }

    public void hideMessagePanel()
    {
        messagePanel.IsVisible = false;
    }

    public void hideNotBuyWorldMessage()
    {
        notBuyWorld.IsVisible = false;
    }

    /// <summary>
    /// Adds 10000 to the saved stars and refreshes the cache; Update shows the new total on the
    /// next frame.
    /// </summary>
    public void starCheat()
    {
        int myStars = PlayerPrefs.GetInt("stars");
        myStars += 10000;
        PlayerPrefs.SetInt("stars", myStars);
        stars = PlayerPrefs.GetInt("stars");
    }
}
