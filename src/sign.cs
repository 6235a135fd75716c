/*
 * Shows a sign's title and text on a shared panel, either every time seconds or when the player in
 * range presses shoot. While the player stays in the trigger, the shoot button pulses, and the
 * player's inASign flag makes shoot set readSign, which Update consumes to open the panel. Leaving
 * the trigger resets the button and hides the panel.
 */
using UnityEngine;

public class sign : MonoBehaviour {

	public bool signUpOn_Button;
	public bool signUpOn_Time;
	public float time;
	
	[HideInInspector]
	public bool fadingDown;
	
	public Color MainTextColor;
	public Color TitleTextColor;
	
	/// <summary>
	/// Holds the starting period so the countdown in time can be refilled.
	/// </summary>
	float timeIs;
	
	public dfPanel signPanel;
	public dfLabel signText;
	public dfLabel signText2;
	public dfButton ShootButton;
	
	public GameObject button;
	
	public string titleText;
	
	[TextArea (3, 10)]
	public string mainText;
	
	public float shootButtonFadeSpeed = 2f;
	
	public bool inTrigger;
	public controllerScript playerScript;
	
	public AudioClip readSound;
	
	void Start () {
	
		timeIs = time;
		
		ShootButton =   GameObject.FindGameObjectWithTag("ShootButton").GetComponent<dfButton>();
		signText =  GameObject.FindGameObjectWithTag("SignLabel").GetComponent<dfLabel>();
		signText2 =  GameObject.FindGameObjectWithTag("SignLabel2").GetComponent<dfLabel>();
		signPanel = GameObject.FindGameObjectWithTag("SignPanel").GetComponent<dfPanel>();
		
	}
	
	void Update () {
	
		if(signUpOn_Time){
		
			time -= 1f * Time.deltaTime;
			if(time<=0){
			
				time = timeIs;
				SignUp();
			}
		}
		
		if(inTrigger){
			
			//shoot button fade up and down
			if(!fadingDown && ShootButton.Opacity>0.1f){
				
				ShootButton.Opacity -= shootButtonFadeSpeed*Time.deltaTime;
				
				if(ShootButton.Opacity <= 0.1f){
					fadingDown = true;
				}
			}
			if(fadingDown && ShootButton.Opacity<1){
				
				ShootButton.Opacity += shootButtonFadeSpeed*Time.deltaTime;
				if(ShootButton.Opacity >= 1f){
					fadingDown = false;
				}
			}
			
			playerScript.inASign = true;
			
			// readSign is cleared before the sign is shown, so one press opens it once.
			if(playerScript.readSign){
				
				playerScript.readSign = false;
				
				button.SetActive(false);
				SignUp();
				
			}
		}
		
		
	}
	
	void OnTriggerStay2D(Collider2D col){
		
		if(col.gameObject.tag == "Player" && signUpOn_Button){
		
			playerScript.inASign = true;
			button.SetActive(true);
			inTrigger = true;
			
		}
		
	}
		
		void OnTriggerExit2D(Collider2D col){
			
			if(col.gameObject.tag == "Player" && signUpOn_Button){
			
				button.SetActive(false);
				inTrigger = false;
				
				playerScript.inASign = false;
				ShootButton.Opacity = 1f;
				
				fadingDown = false;
			
				signPanel.IsVisible = false;
				
			}
			
		}		
		
		public void SignUp(){
		
			signPanel.IsVisible = true;
			
			signText.Color = MainTextColor;
			signText2.Color = TitleTextColor;
			// Concatenating with string.Empty turns a null title into an empty string.
			signText2.Text = string.Empty + titleText;
			signText.Text = mainText;
			
			AudioSource.PlayClipAtPoint(readSound, transform.position);			
		}
	
	}
