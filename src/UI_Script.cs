/*
 * Holds the round's coins, timer and life, and pushes them every frame to the labels and the
 * slider. Start finds the player's controllerScript and a named object, then calls StartRound
 * after 2 s, which sets hasStarted. When life reaches zero while hasStarted is set, the player
 * gets a random KO and the game-over path runs. HaveEnded and HaveWon both clear hasStarted, so
 * the end sequence fires once.
 */
using UnityEngine;

public class UI_Script : MonoBehaviour {
	
	public int coins;
	
	public float roundTimer = 30;
	public float life = 100;
	
	public dfTweenVector3 VEC_blackBar1 = null;
	public dfTweenVector3 VEC_blackBar2 = null;
	
	
	public dfPanel buttonsPanel;
	public dfPanel GOPanel;
	public dfPanel WinPanel;
	
	public dfLabel timerLabel;
	public dfLabel coinCounter;
	public AudioClip noTimeGong;
	
	public controllerScript CScript;
	public dfSlider lifeSlider;
	public GameObject chartboost;
	private bool hasStarted;
	
	// Use this for initialization
	void Start () 
	{
		CScript = GameObject.FindGameObjectWithTag("Player").GetComponent<controllerScript>();
		chartboost = GameObject.Find("ChartboostPersistentObject");
		Invoke("StartRound",2);


	}
	
	// Update is called once per frame
	void Update () 
	{
		// The cast truncates, so 29.9 shows as "29".
		int theTimer = (int)roundTimer;
		timerLabel.Text = theTimer.ToString();
		
		coinCounter.Text = coins.ToString();
		
		lifeSlider.Value = life;
		
		// Before StartRound sets hasStarted, zero life does nothing; HaveEnded clears the flag, so
		// KO and IsDead run once.
		if (life <= 0 && hasStarted == true)
		{
			life = 0;		
			int r = Random.Range(0,2);
			if (r == 0)
			{
			 CScript.KO();
			}
			if (r == 1)
			{
			 CScript.KO2();
			}
			HaveEnded();
		}
			
	}
	
	
	 public void StartRound()
	 {
			hasStarted = true;
			
			// Plain SendMessage requires a receiver named panelOn on the panel.
			buttonsPanel.SendMessage("panelOn");
			buttonsPanel.BringToFront();
			
			VEC_blackBar1.Play();
			VEC_blackBar2.Play();
	 }
	
	public void RestartRound()
	{
		// Reloading the current scene resets all of this script's state.
		Application.LoadLevel(Application.loadedLevel);		
	}
	
	public void BackToMenu()
	{
		Scenes.backFromGame = true;
		// A static field keeps its value across the scene load, so the menu scene can read it.
		Application.LoadLevel(1);		
	}
	
	public void NextRound()
	{
		Application.LoadLevel(Application.loadedLevel+1);		
	}
	
	public void HaveEnded()
	{			
			hasStarted = false;
		
			CScript.IsDead();
			
			GOPanel.IsVisible = true; 
			GOPanel.SendMessage("panelOn");
			
			buttonsPanel.SendToBack();
			buttonsPanel.SendMessage("panelOff");
			
			AudioSource.PlayClipAtPoint(noTimeGong,transform.position);
		
			// BroadcastMessage reaches the object found by name in Start and all of its children.
			chartboost.BroadcastMessage("ShowChartboostAd");
		
	}
	
	/// <summary>
	/// Same as HaveEnded but shows WinPanel and sends no broadcast.
	/// </summary>
	public void HaveWon()
	{
			hasStarted = false;
		
			CScript.IsDead();
		
			WinPanel.IsVisible = true; 
			WinPanel.SendMessage("panelOn");
			
			buttonsPanel.SendToBack();
			buttonsPanel.SendMessage("panelOff");
			
			AudioSource.PlayClipAtPoint(noTimeGong,transform.position);
		
	}
	
	public void AddTime(float rndTime)
	{
		roundTimer += rndTime;
	}
	
	public void AddCoin(int cn)
	{
		coins+=cn;
	}
}
