/*
 * Restores level-select unlock state from saved progress when the scene starts. Start first logs
 * the stored counters, then applies the debug flags, and finally reads the per-world counters
 * "World_1" to "World_3" and "World_Gate" from PlayerPrefs. For each counter it enables every
 * stage panel up to that count and swaps each matching preview sprite to the world's open texture.
 * The world-gate counter enables and fully shows the world panels in the same cumulative way.
 * Nothing is re-checked after Start, so progress saved later in the scene appears only after the
 * scene reloads.
 */
using UnityEngine;

public class Button_Unlocker : MonoBehaviour {
	
	/// <summary>
	/// Start reads only indices 1 to 9 of each stage array here. Index 0 is never touched, so a
	/// counter of 9 needs at least 10 panels.
	/// </summary>
	public dfPanel[] w1_Stages;
	/// <summary>
	/// The texture arrays are read at indices 0 to 8, one behind the matching stage panel. For
	/// example, w1_Stages[3] pairs with stage1Textures[2].
	/// </summary>
	public dfTextureSprite[] stage1Textures;
	public dfTextureSprite[] stage2Textures;
	public dfTextureSprite[] stage3Textures;
	public dfPanel[] w2_Stages;
	public dfPanel[] w3_Stages;
	public dfPanel[] w4_Stages;
	public dfPanel[] w5_Stages;
	public dfPanel[] worlds;
	
	
	
	public bool cheat;
	public bool starCheat;
	public bool ammoCheat;
	/// <summary>
	/// When ticked, Start wipes all PlayerPrefs and clears the flag, so every counter then reads 0
	/// and only the first stages stay enabled.
	/// </summary>
	public bool resetPlayerPrefs;
	
	
	/// <summary>
	/// These are the "open" previews applied to unlocked stages: the first for world 1, the second
	/// for world 2 and the third for world 3.
	/// </summary>
	public Texture openScreenSprite;
	public Texture openScreenSprite2;
	public Texture openScreenSprite3;
	
	// Use this for initialization
	void Start () {
	

		// The logging runs before any reset, so it shows the stored values as they were before
		// DeleteAll.
		print ("World 1 is : " + PlayerPrefs.GetInt("World_1"));
		print ("World 2 is : " + PlayerPrefs.GetInt("World_2"));
		print ("World 3 is : " + PlayerPrefs.GetInt("World_3"));
		print ("World Gate is : " + PlayerPrefs.GetInt("World_Gate"));
		
		
		// The reset runs before the cheats, so with both flags set the star cheat adds to an empty
		// store, leaving stars at exactly 5000.
		if(resetPlayerPrefs == true){
			resetPlayerPrefs = false;
			PlayerPrefs.DeleteAll();
		}
		
		// Adds 5000 to the current star count. The ammo line below overwrites "Lep_Ammo" with
		// 10000 rather than adding to it, the same as ammoCheat does.
		if(starCheat == true){
			starCheat = false;
			int stars = PlayerPrefs.GetInt("stars");
			stars += 5000;
			PlayerPrefs.SetInt("stars", stars);
			
			
			PlayerPrefs.SetInt("Lep_Ammo",10000);
			
			
		}
		
		if(ammoCheat == true){
			ammoCheat = false;
			
			PlayerPrefs.SetInt("Lep_Ammo",10000);
		}
		
		
		
		
		// The checks are cumulative thresholds, not exclusive cases. With "World_1" at 3, the
		// blocks for 1, 2 and 3 all run, enabling w1_Stages[1..3] and setting
		// stage1Textures[0..2]. A missing key reads 0 and unlocks nothing, and any value above 9
		// behaves like 9.
		if(PlayerPrefs.GetInt("World_1")>= 1)
		{
			w1_Stages[1].IsEnabled = true;
			stage1Textures[0].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 2)
		{
			w1_Stages[2].IsEnabled = true;
			stage1Textures[1].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 3)
		{
			w1_Stages[3].IsEnabled = true;
			stage1Textures[2].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 4)
		{
			w1_Stages[4].IsEnabled = true;
			stage1Textures[3].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 5)
		{
			w1_Stages[5].IsEnabled = true;
			stage1Textures[4].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 6)
		{
			w1_Stages[6].IsEnabled = true;
			stage1Textures[5].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 7)
		{
			w1_Stages[7].IsEnabled = true;
			stage1Textures[6].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 8)
		{
			w1_Stages[8].IsEnabled = true;
			stage1Textures[7].Texture = openScreenSprite;
		}
		
		if(PlayerPrefs.GetInt("World_1")>= 9)
		{
			w1_Stages[9].IsEnabled = true;
			stage1Textures[8].Texture = openScreenSprite;
		}
		
		
		//WORLD 2
		
		
		if(PlayerPrefs.GetInt("World_2")>= 1)
		{
			// World 2 follows the same threshold pattern with its own arrays and
			// openScreenSprite2.
			w2_Stages[1].IsEnabled = true;
			stage2Textures[0].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 2)
		{
			w2_Stages[2].IsEnabled = true;
			stage2Textures[1].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 3)
		{
			w2_Stages[3].IsEnabled = true;
			stage2Textures[2].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 4)
		{
			w2_Stages[4].IsEnabled = true;
			stage2Textures[3].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 5)
		{
			w2_Stages[5].IsEnabled = true;
			stage2Textures[4].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 6)
		{
			w2_Stages[6].IsEnabled = true;
			stage2Textures[5].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 7)
		{
			w2_Stages[7].IsEnabled = true;
			stage2Textures[6].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 8)
		{
			w2_Stages[8].IsEnabled = true;
			stage2Textures[7].Texture = openScreenSprite2;
		}
		
		if(PlayerPrefs.GetInt("World_2")>= 9)
		{
			w2_Stages[9].IsEnabled = true;
			stage2Textures[8].Texture = openScreenSprite2;
		}
		
		
		
		//WORLD 3
		
		if(PlayerPrefs.GetInt("World_3")>= 1)
		{
			// World 3 follows the same pattern with openScreenSprite3.
			w3_Stages[1].IsEnabled = true;
			stage3Textures[0].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 2)
		{
			w3_Stages[2].IsEnabled = true;
			stage3Textures[1].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 3)
		{
			w3_Stages[3].IsEnabled = true;
			stage3Textures[2].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 4)
		{
			w3_Stages[4].IsEnabled = true;
			stage3Textures[3].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 5)
		{
			w3_Stages[5].IsEnabled = true;
			stage3Textures[4].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 6)
		{
			w3_Stages[6].IsEnabled = true;
			stage3Textures[5].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 7)
		{
			w3_Stages[7].IsEnabled = true;
			stage3Textures[6].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 8)
		{
			w3_Stages[8].IsEnabled = true;
			stage3Textures[7].Texture = openScreenSprite3;
		}
		
		if(PlayerPrefs.GetInt("World_3")>= 9)
		{
			w3_Stages[9].IsEnabled = true;
			stage3Textures[8].Texture = openScreenSprite3;
		}
		
		
		//WORLD GATES
		
		if(PlayerPrefs.GetInt("World_Gate")>= 1)
		{
			// "World_Gate" at N enables worlds[0] to worlds[N-1], up to four panels. Setting
			// Opacity to 1 makes each one fully visible.
			worlds[0].IsEnabled = true;
			worlds[0].Opacity = 1f;
		}
		
		if(PlayerPrefs.GetInt("World_Gate")>= 2)
		{
			worlds[1].IsEnabled = true;
			worlds[1].Opacity = 1f;
		}
		
		if(PlayerPrefs.GetInt("World_Gate")>= 3)
		{
			worlds[2].IsEnabled = true;
			worlds[2].Opacity = 1f;
		}
		
		if(PlayerPrefs.GetInt("World_Gate")>= 4)
		{
			worlds[3].IsEnabled = true;
			worlds[3].Opacity = 1f;
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Public so a UI event can call it. Application.Quit does nothing inside the Unity editor.
	/// </summary>
	public void exitGame(){
		Application.Quit();
	}
}
