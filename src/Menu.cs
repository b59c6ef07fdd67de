/*
 * Runs the main menu scene as a state machine. Start finds the scene objects and wraps them in
 * Button and CheckBox helpers. Each frame, Update slides the layout for the current state in from
 * the right and polls only that layout's controls. Chapter and level locks come from Global and
 * PlayerPrefs and are applied to buttons and lock images by the Check and Set helpers. A Buy
 * button starts a Google Play purchase, and the success event adds gold, unlocks chapters by total
 * gold and consumes the product.
 */
using UnityEngine;
using System;

public class Menu : MonoBehaviour {
	#region Utility
	/// <summary>
	/// Found in the scene by Start. Before quitting or loading a level, Update asks it isAdsShow()
	/// and, if so, shows an ad and sets its level field to "quit" or "preload" instead of acting
	/// directly.
	/// </summary>
	AdmobUIManagerNEW admob;
	#endregion
	#region Buttons
	private Button Play,Settings,HelpButton,AuthorsButton,Quit;
	/// <summary>
	/// Holds six entries once SetButtonChapters runs: indices 0 to 4 select chapters 1 to 5, and
	/// index 5 switches to the gold screen.
	/// </summary>
	private Button[] ButtonChapters; 
	/// <summary>
	/// Holds one button per entry of Global.GET_CURRENT_LEVELS(). Update indexes 0 to 19, so that
	/// array must hold at least 20 entries.
	/// </summary>
	private Button[] ButtonLevels;
	private Button BackFromChapters;
	private Button BackFromLevels;
	private Button BackFromSettings;
	private Button BackFromHelp;
	private Button BackFromGold;
	private Button BackFromAuthors;
	private Button PlayMore;
	/// <summary>
	/// In order, these request the products gold1, gold3, gold7, gold15 and gold30.
	/// </summary>
	private Button Buy1,Buy2,Buy3,Buy4,Buy5;
	private CheckBox MusicCheckBox,SFXCheckBox;
	private Button Reset;

	#endregion
	#region States
	/// <summary>
	/// Chooses which layout slides in and which controls Update polls. It can change partway
	/// through Update, and later blocks in the same frame see the new value.
	/// </summary>
	private State state;
	#endregion
	#region UI_Elements
	/// <summary>
	/// While inactive, each layout is parked at x = 1. When its state is active, it moves left
	/// until x is no longer above 0.
	/// </summary>
	private GameObject LayoutStart,LayoutLevels,LayoutChapters,LayoutSettings,LayoutHelp,LayoutAuthors,LayoutGold;
	private GameObject MENU_MUSIC;
	#endregion
	#region inAppStuff
	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// The gold amount comes from the event's product id, not from the button pressed. A null
		// purchase or an unknown id gives 0, and the handler returns without changing anything.
		int goldAmount = GoldForProduct(purchase == null ? null : purchase.productId);
		if(goldAmount <= 0){ return; }
		// Overwriting GOLD_PURCHASING with the purchased amount keeps the consumed product id
		// below equal to the bought one; for example, 7 gives "gold7".
		Global.GOLD_PURCHASING = goldAmount;
		Global.GOLD+=Global.GOLD_PURCHASING;
		PlayerPrefs.SetInt("Ads",1);
		// The thresholds test the running total, not this purchase, and each tier rewrites the
		// keys of the smaller tiers, so they stack. With GOLD at 2, buying gold1 makes 3, which
		// passes both >0 and >2 and so opens chapters 2 and 3.
		if(Global.GOLD>0){
			// i runs from 1 to 20, setting keys LEVEL1-1 through LEVEL1-20 to 1.
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL1-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER2",1);
			
			// Global's cached arrays are refilled from the new prefs before CheckButtonChapters
			// reads CHAPTERS_OPENED to hide lock images.
			Global.CHAPTERS_OPENED_FILL();
			Global.LevelCompleteFILL();
			
			CheckButtonChapters();
		}
		
		if(Global.GOLD>2){
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL1-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL2-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER2",1);
			PlayerPrefs.SetInt("CHAPTER3",1);
			
			Global.CHAPTERS_OPENED_FILL();
			Global.LevelCompleteFILL();
			
			CheckButtonChapters();
		}
		
		if(Global.GOLD>6){
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL1-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL2-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL3-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER2",1);
			PlayerPrefs.SetInt("CHAPTER3",1);
			PlayerPrefs.SetInt("CHAPTER4",1);
			
			Global.CHAPTERS_OPENED_FILL();
			Global.LevelCompleteFILL();
			
			CheckButtonChapters();
		}
		
		if(Global.GOLD>14){
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL1-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL2-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL3-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL4-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER2",1);
			PlayerPrefs.SetInt("CHAPTER3",1);
			PlayerPrefs.SetInt("CHAPTER4",1);
			PlayerPrefs.SetInt("CHAPTER5",1);
			
			Global.CHAPTERS_OPENED_FILL();
			Global.LevelCompleteFILL();
			
			CheckButtonChapters();
		}
		
		// From 30 gold up, chapters 2 to 5 are all opened and the level keys of chapters 1 to 5
		// are set.
		if(Global.GOLD>29){
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL1-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL2-"+i.ToString(),1);}
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL3-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER2",1);
			PlayerPrefs.SetInt("CHAPTER3",1);
			PlayerPrefs.SetInt("CHAPTER4",1);
			
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL4-"+i.ToString(),1);}
			
			PlayerPrefs.SetInt("CHAPTER5",1);
			
			for(int i =1;i<21;i++){ PlayerPrefs.SetInt("LEVEL5-"+i.ToString(),1);}
			
			Global.CHAPTERS_OPENED_FILL();
			Global.LevelCompleteFILL();
			
			CheckButtonChapters();
		}
		
		// Consuming runs after all unlocks, using the product id rebuilt from this purchase's
		// amount.
		GoogleIAB.consumeProduct("gold"+Global.GOLD_PURCHASING.ToString());
	}
	/// <summary>
	/// Maps the five known product ids to their gold amounts. Any other value, null included,
	/// reaches default and gives 0.
	/// </summary>
	private int GoldForProduct(string productId)
	{
		switch(productId){
			case "gold1": return 1;
			case "gold3": return 3;
			case "gold7": return 7;
			case "gold15": return 15;
			case "gold30": return 30;
			default: return 0;
		}
	}
	private void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		
		
	}
	/// <summary>
	/// Removes the two handlers that Start added, so billing events stop reaching this object once
	/// it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
	}

	#endregion
	#region default_methods
	void Start () {
		
		// Takes the first active AdmobUIManagerNEW in the scene.
		admob = FindObjectOfType<AdmobUIManagerNEW>();
		
		MENU_MUSIC=GameObject.Find("menumusic");
		
		
		// Runs before Global.FIRST_START and clears the Ads pref whenever the player holds no
		// gold; a purchase sets it back to 1.
		if(Global.GOLD<1){PlayerPrefs.SetInt("Ads",0);}
		
		Global.FIRST_START();
		if(!Global.MUSIC){
			MENU_MUSIC.GetComponent<AudioSource>().Stop();
		}
		
		// Billing is initialised here, and each Buy branch in Update initialises it again before
		// its purchase request.
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
		
		// Listen to purchase events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				
		
		// The "MM" format gives a two-digit month such as "04", which parses to 4. If that differs
		// from Global.Month and the player has no gold, progress is reset and the new month is
		// stored. For example, a stored 3 with a current month of 4 resets once and then stores 4.
		if(int.Parse(DateTime.Now.ToString("MM"))!=Global.Month&& Global.GOLD<1){
			Global.RESET_ALL();
			Global.Month=int.Parse(DateTime.Now.ToString("MM"));
		}
		#region SetPositions
		LayoutStart = GameObject.Find("LAYOUT_START");
		LayoutLevels = GameObject.Find("LAYOUT_LEVELS");
		LayoutChapters=GameObject.Find("LAYOUT_CHAPTERS");
		LayoutSettings=GameObject.Find("LAYOUT_SETTINGS");
		LayoutHelp=GameObject.Find("LAYOUT_HELP");
		LayoutAuthors=GameObject.Find("LAYOUT_AUTHORS");
		LayoutGold=GameObject.Find("LAYOUT_GOLD");


		#endregion
		#region MainButtons
		 // Each Button receives its normal and pressed scene objects plus two Vector2 values. The
		 // back buttons share one pressed object, and so do the buy buttons.
		 Play = new Button(GameObject.Find("play"),
		                   GameObject.Find("play_pressed"),
		                   new Vector2(0.5f,0.5f),
		                   new Vector2(0.22f,0.4f));
		Settings = new Button(GameObject.Find("settings"),
		                      GameObject.Find("settings_pressed"),
		                      new Vector2(0.08f,0.45f),
		                      new Vector2(0.17f,0.3f));
		HelpButton = new Button(GameObject.Find("help"),
		                        GameObject.Find("help_pressed"),
		                        new Vector2(0.22f,0.35f),
		                        new Vector2(0.17f,0.3f));
		AuthorsButton = new Button(GameObject.Find("auth"),
		                           GameObject.Find("authors_pressed"),
		                           new Vector2(0.77f,0.17f),
		                           new Vector2(0.17f,0.3f));
		Quit = new Button(GameObject.Find("quit"),
		                  GameObject.Find("quit_pressed"),
		                  new Vector2(0.9f,0.2f),
		                  new Vector2(0.17f,0.3f));
		#endregion
		#region Chapters
		// CHAPTERS_OPENED must be filled before SetButtonChapters reads it.
		Global.CHAPTERS_OPENED_FILL();
		SetButtonChapters();
		BackFromChapters = new Button(GameObject.Find("back_from_chapters"),
		                              GameObject.Find("back_from_levels_pressed"),
		                              new Vector2(0.9f,0.15f),
		                              new Vector2(0.15f,0.25f));
		#endregion
		#region Levels
		// Level data is refilled before CheckLocks and SetButtonLevels read
		// Global.GET_CURRENT_LEVELS().
		Global.LevelCompleteFILL();
		CheckLocks ();
		SetButtonLevels();
		BackFromLevels = new Button(GameObject.Find("back_from_levels"),
		                            GameObject.Find("back_from_levels_pressed"),
		                            new Vector2(0.9f,0.15f),
		                            new Vector2(0.15f,0.25f));
		#endregion
		#region OptionsButtons
		BackFromSettings = new Button (GameObject.Find ("back_from_settings"),
		                               GameObject.Find ("back_from_levels_pressed"),
		                               new Vector2 (0.9f, 0.15f),
		                               new Vector2 (0.15f, 0.25f));
		MusicCheckBox = new CheckBox (GameObject.Find ("checkbox_music"),
		                              GameObject.Find ("checkbox_checked"),
		                              new Vector2 (0.7f, 0.35f),
		                              new Vector2 (0.12f, 0.2f));
		SFXCheckBox = new CheckBox (GameObject.Find ("checkbox_sfx"),
		                            GameObject.Find ("checkbox_checked"),
		                            new Vector2 (0.7f, 0.55f),
		                            new Vector2 (0.12f, 0.2f));
		// The checkboxes start from the saved Global flags. While settings is open, Update writes
		// the flags back from the boxes every frame.
		if(Global.MUSIC){MusicCheckBox.CHECK();}
		if(Global.SFX){SFXCheckBox.CHECK();}
		Reset = new Button (GameObject.Find ("reset"),
		                    GameObject.Find ("reset_pressed"),
		                    new Vector2 (0.57f, 0.75f),
		                    new Vector2 (0.3f, 0.2f));
		

		#endregion
		BackFromHelp = new Button (GameObject.Find ("back_from_helpscreen"),
		                           GameObject.Find ("back_from_levels_pressed"),
		                           new Vector2 (0.9f, 0.15f),
		                           new Vector2 (0.15f, 0.25f));
		BackFromGold = new Button (GameObject.Find ("back_from_goldscreen"),
		                           GameObject.Find ("back_from_levels_pressed"),
		                           new Vector2 (0.9f, 0.15f),
		                           new Vector2 (0.15f, 0.25f));

		#region Gold
		
		Buy1 = new Button(GameObject.Find("buy1"),
		                               GameObject.Find("buy1_pressed"),
		                               new Vector2(0.18f,0.53f),
		                               new Vector2(0.3f,0.32f));
		
		Buy2 = new Button(GameObject.Find("buy2"),
		                  GameObject.Find("buy1_pressed"),
		                  new Vector2(0.5f,0.45f),
		                  new Vector2(0.3f,0.4f));
		Buy3 = new Button(GameObject.Find("buy3"),
		                  GameObject.Find("buy1_pressed"),
		                  new Vector2(0.81f,0.47f),
		                  new Vector2(0.28f,0.37f));
		Buy4 = new Button(GameObject.Find("buy4"),
		                  GameObject.Find("buy1_pressed"),
		                  new Vector2(0.33f,0.83f),
		                  new Vector2(0.33f,0.32f));
		Buy5 = new Button(GameObject.Find("buy5"),
		                  GameObject.Find("buy1_pressed"),
		                  new Vector2(0.71f,0.82f),
		                  new Vector2(0.33f,0.32f));
		#endregion
		#region Authors
		BackFromAuthors = new Button(GameObject.Find ("back_from_authors"),
		                             GameObject.Find("back_from_levels_pressed"),
		                             new Vector2(0.9f,0.15f),
		                             new Vector2(0.15f,0.25f));
		PlayMore = new Button(GameObject.Find("play_more"),
		                      GameObject.Find("play_more_pressed"),
		                      new Vector2(0.56f,0.62f),
		                      new Vector2(0.48f,0.15f));
		#endregion
		// Every layout except the start one is parked to the right at x = 1, and Update slides in
		// whichever one matches state.
		LayoutLevels.transform.position = new Vector3(1f,0,0);
		LayoutChapters.transform.position = new Vector3(1f,0,0);
		LayoutSettings.transform.position = new Vector3(1f,0,0);
		LayoutHelp.transform.position = new Vector3(1f,0,0);
		LayoutAuthors.transform.position = new Vector3(1f,0,0);
		LayoutGold.transform.position = new Vector3(1f,0,0);

	}
	

	void Update () {
		if(state==State.Start){
			// The layout moves 0.05 left per frame, taking about 20 frames from x = 1. Buttons are
			// polled only once x is no longer above 0, so clicks during the slide are ignored.
			if(LayoutStart.transform.position.x>0){LayoutStart.transform.position += new Vector3(-0.05f,0,0);}
			else{
				// Play refreshes chapter locks before the chapters layout appears. The Chapters
				// block runs later in this same frame, so its slide starts at once.
				if(Play.isClicked()){ state = State.Chapters;CheckButtonChapters(); }
				if(Settings.isClicked()){ state = State.Options;}
				if(HelpButton.isClicked()){ state = State.HelpScreen;}
				if(AuthorsButton.isClicked()){ state = State.AuthorsScreen;}
				// Quit and Escape follow one rule: if the ad manager says to show an ad, it shows
				// one and is given level "quit"; otherwise the app exits directly.
				if(Quit.isClicked()){
					if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="quit";
					}
					else {
						Application.Quit();}}
				if(Input.GetKeyDown(KeyCode.Escape)){
					
					if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="quit";
					}
					else {
						Application.Quit();}}
			}
		}
		else{
			// Any non-start state keeps the start layout parked at x = 1, so returning to Start
			// replays the slide. If a later block switches back to Start, the slide begins next
			// frame, because this block has already run.
			LayoutStart.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.Chapters){
			if(LayoutChapters.transform.position.x>0){LayoutChapters.transform.position += new Vector3(-0.05f,0,0);}
			else{
				// Each chapter button sets CHAPTER_CURRENT to a value from 1 to 5. It then
				// refreshes the lock images and level buttons before the levels layout slides in.
				if(ButtonChapters[0].isClicked()){ 	Global.CHAPTER_CURRENT = 1;	state = State.Levels; CheckLocks();CheckButtonLevels();}
				if(ButtonChapters[1].isClicked()){	Global.CHAPTER_CURRENT = 2;	state = State.Levels; CheckLocks();CheckButtonLevels();}
				if(ButtonChapters[2].isClicked()){	Global.CHAPTER_CURRENT = 3;	state = State.Levels; CheckLocks();CheckButtonLevels();}
				if(ButtonChapters[3].isClicked()){	Global.CHAPTER_CURRENT = 4;	state = State.Levels; CheckLocks();CheckButtonLevels();}
				if(ButtonChapters[4].isClicked()){	Global.CHAPTER_CURRENT = 5;	state = State.Levels; CheckLocks();CheckButtonLevels();}
				// The sixth chapter button opens the gold shop rather than a chapter.
				if(ButtonChapters[5].isClicked()){state=State.Gold;}
				if(BackFromChapters.isClicked()){ state = State.Start;}
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Start;}
			}
		}
		else{
			LayoutChapters.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.Levels){
			if(LayoutLevels.transform.position.x>0){LayoutLevels.transform.position += new Vector3(-0.05f,0,0);}
			else{
				// Each level button sets LEVEL_CURRENT to its index plus one, so ButtonLevels[0]
				// gives 1 and ButtonLevels[19] gives 20. It then either passes "preload" to the ad
				// manager or loads that scene directly.
				if(ButtonLevels[0].isClicked()){Global.LEVEL_CURRENT=1;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[1].isClicked()){Global.LEVEL_CURRENT=2;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[2].isClicked()){Global.LEVEL_CURRENT=3;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[3].isClicked()){Global.LEVEL_CURRENT=4;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[4].isClicked()){Global.LEVEL_CURRENT=5;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[5].isClicked()){Global.LEVEL_CURRENT=6;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[6].isClicked()){Global.LEVEL_CURRENT=7;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[7].isClicked()){Global.LEVEL_CURRENT=8;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[8].isClicked()){Global.LEVEL_CURRENT=9;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[9].isClicked()){Global.LEVEL_CURRENT=10;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[10].isClicked()){Global.LEVEL_CURRENT=11;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[11].isClicked()){Global.LEVEL_CURRENT=12;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[12].isClicked()){Global.LEVEL_CURRENT=13;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[13].isClicked()){Global.LEVEL_CURRENT=14;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[14].isClicked()){Global.LEVEL_CURRENT=15;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[15].isClicked()){Global.LEVEL_CURRENT=16;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[16].isClicked()){Global.LEVEL_CURRENT=17;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[17].isClicked()){Global.LEVEL_CURRENT=18;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[18].isClicked()){Global.LEVEL_CURRENT=19;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
				if(ButtonLevels[19].isClicked()){Global.LEVEL_CURRENT=20;if(admob.isAdsShow()){
						admob.ShowAds();
						admob.level="preload";
					}
					else {
						Application.LoadLevel("preload");}}
						
				// On this screen both Back and Escape return to the chapters layout.
				if(BackFromLevels.isClicked()){ state = State.Chapters;}
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Chapters;}
			}
		}
		else{
			LayoutLevels.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.Options){
			if(LayoutSettings.transform.position.x>0){LayoutSettings.transform.position += new Vector3(-0.05f,0,0);}
			else{
				if(BackFromSettings.isClicked()){ state = State.Start;}
				// Called every frame for its effect on the checkbox; the return value is ignored,
				// and the state is read from isPressed below.
				MusicCheckBox.isClicked();
				SFXCheckBox.isClicked();
				// Reset clears progress through Global and refreshes the level lock images. For
				// chapters 2 to 5, it hides the lock image of each opened chapter and sets
				// isNotLocked from CHAPTERS_OPENED.
				if(Reset.isClicked()){Global.RESET_ALL();CheckLocks();
					if(Global.CHAPTERS_OPENED[1]){
						GameObject.Find("chapter_lock2").GetComponent<GUITexture>().enabled=false;
						ButtonChapters[1].isNotLocked = true;
					}
					else{ButtonChapters[1].isNotLocked = false;}
					
					if(Global.CHAPTERS_OPENED[2]){
						GameObject.Find("chapter_lock3").GetComponent<GUITexture>().enabled=false;
						ButtonChapters[2].isNotLocked = true;
					}
					else{ButtonChapters[2].isNotLocked = false;}
					
					if(Global.CHAPTERS_OPENED[3]){
						GameObject.Find("chapter_lock4").GetComponent<GUITexture>().enabled=false;
						ButtonChapters[3].isNotLocked = true;
					}
					else{ButtonChapters[3].isNotLocked = false;}
					
					if(Global.CHAPTERS_OPENED[4]){
						GameObject.Find("chapter_lock5").GetComponent<GUITexture>().enabled=false;
						ButtonChapters[4].isNotLocked = true;
					}
					else{ButtonChapters[4].isNotLocked = false;}
				}
				
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Start;}
				
				
				// The music flag follows the checkbox every frame. Playback is started or stopped
				// only when it differs from the box, so the track is not restarted each frame.
				if(MusicCheckBox.isPressed){Global.MUSIC=true; 
					if(!MENU_MUSIC.GetComponent<AudioSource>().isPlaying){
						MENU_MUSIC.GetComponent<AudioSource>().Play();
					}
				}
				else{Global.MUSIC=false; 
					if(MENU_MUSIC.GetComponent<AudioSource>().isPlaying){
						MENU_MUSIC.GetComponent<AudioSource>().Stop();
					}
				}
				
				// The SFX box drives two values: checked sets SFX true and Graphics to 0,
				// unchecked sets SFX false and Graphics to 1.
				if(SFXCheckBox.isPressed){Global.SFX=true;
					Global.Graphics=0;
				}
				else{Global.SFX=false;
					Global.Graphics=1;
				}
				
			}
		}
		else{
			LayoutSettings.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.HelpScreen){
			if(LayoutHelp.transform.position.x>0){LayoutHelp.transform.position += new Vector3(-0.05f,0,0);}
			else{
				if(BackFromHelp.isClicked()){ state = State.Start;}
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Start;}
			}
		}
		else{
			LayoutHelp.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.AuthorsScreen){
			if(LayoutAuthors.transform.position.x>0){LayoutAuthors.transform.position += new Vector3(-0.05f,0,0);}
			else{
				if(BackFromAuthors.isClicked()){ state = State.Start;}
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Start;}
			}
			// This click is checked outside the slide branch, so it responds while the authors
			// layout is still moving. It opens a store page through Application.OpenURL.
			if(PlayMore.isClicked()){Application.OpenURL("market://details?id=com.example.moregames");}
		}
		else{
			LayoutAuthors.transform.position = new Vector3(1f,0,0);
		}
		if(state == State.Gold){
			if(LayoutGold.transform.position.x>0){LayoutGold.transform.position += new Vector3(-0.05f,0,0);}
			else{
				if(BackFromGold.isClicked()){ state = State.Chapters;}
				
				// Each buy button records its gold amount, initialises billing again and requests
				// its product. Gold is added only later, by purchaseSucceededEvent, which takes
				// the amount from the product id.
				if(Buy1.isClicked()){
					Global.GOLD_PURCHASING = 1;
					GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
					GoogleIAB.purchaseProduct("gold1");
				}
				if(Buy2.isClicked()){
					Global.GOLD_PURCHASING = 3;
					GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
					GoogleIAB.purchaseProduct("gold3");
				}
				if(Buy3.isClicked()){
					Global.GOLD_PURCHASING = 7;
					GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
					GoogleIAB.purchaseProduct("gold7");
				}
				if(Buy4.isClicked()){
					Global.GOLD_PURCHASING = 15;
					GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
					GoogleIAB.purchaseProduct("gold15");
				}
				if(Buy5.isClicked()){
					Global.GOLD_PURCHASING = 30;
					GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");
					GoogleIAB.purchaseProduct("gold30");
				}
				// Escape from the shop goes to Start, while Back returns to the chapters layout.
				if(Input.GetKeyDown(KeyCode.Escape)){ state = State.Start;}
			}
		}
		else{
			LayoutGold.transform.position = new Vector3(1f,0,0);
		}
	}
	#endregion
	#region extended methods
	/// <summary>
	/// Shows or hides the images lock_back1 to lock_backN from Global.GET_CURRENT_LEVELS(). A true
	/// entry at i hides lock_back(i+1) and a false entry shows it, so both directions are refreshed
	/// on every call.
	/// </summary>
	void CheckLocks(){
		bool[] CheckLevels = Global.GET_CURRENT_LEVELS();
		for(int i =0;i<CheckLevels.Length;i++){
			if(CheckLevels[i]){
				GameObject.Find("lock_back"+(i+1).ToString()).GetComponent<GUITexture>().enabled=false;
			}
			else{
				GameObject.Find("lock_back"+(i+1).ToString()).GetComponent<GUITexture>().enabled=true;
			}
		}
	}
	/// <summary>
	/// Builds the level buttons in rows of five, with the third argument's x at 0.3 + column*0.1
	/// and y at 0.2 + row*0.2. For example, i = 7 falls in row 1, column 2, giving (0.5, 0.4).
	/// </summary>
	void SetButtonLevels(){
		bool[] CheckLevels = Global.GET_CURRENT_LEVELS();
		ButtonLevels = new Button[CheckLevels.Length];
		int Y_counter = 0;
		int X_counter = 0;
		for(int i=0;i < CheckLevels.Length; i++ ){
			// Only these three row breaks exist, so any entries past index 19 would keep extending
			// the fourth row.
			if(i==5 || i==10 || i==15){Y_counter ++; X_counter=0;}
			ButtonLevels[i] = new Button(GameObject.Find("level_back"+(i+1).ToString()),
			                             GameObject.Find("level_back_pressed"),
			                             new Vector2(0.3f+X_counter*0.1f,0.2f+Y_counter*0.2f),
			                             new Vector2(0.1f,0.2f));
			if(CheckLevels[i]){ ButtonLevels[i].isNotLocked = false;}
			else{ButtonLevels[i].isNotLocked = true;}
			X_counter++;
		}
		
	}
	/// <summary>
	/// Resyncs isNotLocked on the existing buttons from the current level flags. ButtonLevels must
	/// already hold at least as many entries as the flags array.
	/// </summary>
	void CheckButtonLevels(){
		bool[] CheckLevels = Global.GET_CURRENT_LEVELS();
		for (int i=0; i < CheckLevels.Length; i++) {
			if(CheckLevels[i]){ ButtonLevels[i].isNotLocked = true;}
			else{ButtonLevels[i].isNotLocked = false;}
		}

	}
	/// <summary>
	/// Applies CHAPTERS_OPENED[1] to [4] to chapter buttons 1 to 4 and to the images chapter_lock2
	/// to chapter_lock5, both locking and unlocking. Chapter 1 and the shop button keep the values
	/// SetButtonChapters gave them.
	/// </summary>
	void CheckButtonChapters(){

		if(Global.CHAPTERS_OPENED[1]){
			GameObject.Find("chapter_lock2").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[1].isNotLocked = true;
		}
		else{
			ButtonChapters[1].isNotLocked = false;
			GameObject.Find("chapter_lock2").GetComponent<GUITexture>().enabled=true;
		}
		
		if(Global.CHAPTERS_OPENED[2]){
			GameObject.Find("chapter_lock3").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[2].isNotLocked = true;
		}
		else{
			ButtonChapters[2].isNotLocked = false;
			GameObject.Find("chapter_lock3").GetComponent<GUITexture>().enabled=true;
		}
		
		if(Global.CHAPTERS_OPENED[3]){
			GameObject.Find("chapter_lock4").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[3].isNotLocked = true;
		}
		else{
			ButtonChapters[3].isNotLocked = false;
			GameObject.Find("chapter_lock4").GetComponent<GUITexture>().enabled=true;
		}
		
		if(Global.CHAPTERS_OPENED[4]){
			GameObject.Find("chapter_lock5").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[4].isNotLocked = true;
		}
		else{
			ButtonChapters[4].isNotLocked = false;
			GameObject.Find("chapter_lock5").GetComponent<GUITexture>().enabled=true;
		}
	}
	/// <summary>
	/// Creates five chapter buttons in a row at x 0.3 to 0.7, plus the shop button above them, and
	/// then applies the locks. Chapter 1 is always unlocked. For chapters 2 to 5, only the opened
	/// case changes a lock image here; showing the image is left to CheckButtonChapters.
	/// </summary>
	void SetButtonChapters(){
		ButtonChapters = new Button[6];
		ButtonChapters[0] = new Button(GameObject.Find("chapter1"),
		                               GameObject.Find("chapter1_pressed"),
		                               new Vector2(0.3f,0.5f),
		                               new Vector2(0.1f,0.15f));
		ButtonChapters[1] = new Button(GameObject.Find("chapter2"),
		                               GameObject.Find("chapter2_pressed"),
		                               new Vector2(0.4f,0.5f),
		                               new Vector2(0.1f,0.15f));
		ButtonChapters[2] = new Button(GameObject.Find("chapter3"),
		                               GameObject.Find("chapter3_pressed"),
		                               new Vector2(0.5f,0.5f),
		                               new Vector2(0.1f,0.15f));
		ButtonChapters[3] = new Button(GameObject.Find("chapter4"),
		                               GameObject.Find("chapter4_pressed"),
		                               new Vector2(0.6f,0.5f),
		                               new Vector2(0.1f,0.15f));
		ButtonChapters[4] = new Button(GameObject.Find("chapter5"),
		                               GameObject.Find("chapter5_pressed"),
		                               new Vector2(0.7f,0.5f),
		                               new Vector2(0.1f,0.15f));
		ButtonChapters[5] = new Button(GameObject.Find ("open1"),
		                               GameObject.Find ("open1_pressed"),
		                               new Vector2 (0.5f, 0.72f),
		                               new Vector2 (0.2f, 0.2f));
		
		
		GameObject.Find("chapter_lock1").GetComponent<GUITexture>().enabled=false;ButtonChapters[0].isNotLocked=true;
		
		if(Global.CHAPTERS_OPENED[1]){
			GameObject.Find("chapter_lock2").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[1].isNotLocked = true;
		}
		else{
			ButtonChapters[1].isNotLocked = false;
		}
		
		if(Global.CHAPTERS_OPENED[2]){
			GameObject.Find("chapter_lock3").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[2].isNotLocked = true;
		}
		else{
			ButtonChapters[2].isNotLocked = false;
		}
		
		if(Global.CHAPTERS_OPENED[3]){
			GameObject.Find("chapter_lock4").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[3].isNotLocked = true;
		}
		else{
			ButtonChapters[3].isNotLocked = false;
		}
		
		if(Global.CHAPTERS_OPENED[4]){
			GameObject.Find("chapter_lock5").GetComponent<GUITexture>().enabled=false;
			ButtonChapters[4].isNotLocked = true;
		}
		else{
			ButtonChapters[4].isNotLocked = false;
		}
		
	}
	
	/// <summary>
	/// Maps indices 0 to 19 onto level numbers with the rows of five reversed: 0-4 give 16-20, 5-9
	/// give 11-15, 10-14 give 6-10 and 15-19 give 1-5. Any other value gives 0. This equals 16 -
	/// 5*(num/5) + num%5; for example, num 12 gives 16 - 10 + 2 = 8.
	/// </summary>
	int ConvertLevels(int num){
		if (num==0){return 16;}
		if (num==1){return 17;}
		if (num==2){return 18;}
		if (num==3){return 19;}
		if (num==4){return 20;}		
		
		if(num==5){return 11;}
		if(num==6){return 12;}
		if(num==7){return 13;}
		if(num==8){return 14;}
		if(num==9){return 15;}
		if(num==10){return 6;}
		if(num==11){return 7;}
		if(num==12){return 8;}
		if(num==13){return 9;}
		if(num==14){return 10;}
		if(num==15){return 1;}
		if(num==16){return 2;}
		if(num==17){return 3;}
		if(num==18){return 4;}
		if(num==19){return 5;}
		return 0;
	}
	#endregion
	/// <summary>
	/// Draws Global.LEVEL_CURRENT as a label in a 100 by 100 pixel rectangle at (50, 50) on every
	/// GUI event.
	/// </summary>
	void OnGUI(){
		GUI.Label(new Rect(50,50,100,100),Global.LEVEL_CURRENT.ToString());
	}
}
