/*
 * Runs the main menu. It swaps between the menu, options, about, map selection, quit and loading
 * panels, and keeps the menu music position across scenes. It also saves the sound and left-hand
 * options to PlayerPrefs and loads the chosen flight map in the background. SelectUi is the single
 * place where panels change: it hides every panel, shows the requested one and records the name in
 * StepDraw, which Escape handling and OnApplicationFocus read. The map scene loads with activation
 * held back. Update animates the loading label and reveals the Go button once enough time has
 * passed and loading is nearly done, and onClickPlay then lets the scene activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Menu46 : MonoBehaviour {
	
	public bool testMove;

	public GameObject uiMenu;
	public GameObject uiOption;
    public GameObject uiAbout;
	public GameObject uiPub;
	public GameObject uiPubIas;
	public GameObject uiPubQuit;
	public GameObject uiPubQuitYN;
	public GameObject uiPubQuitYNR;
	public GameObject uiLoading;

    public Image background;
    public Sprite background1;
    public Sprite background2;
    public Sprite background3;
    public Sprite background4;
    public Sprite background5;
    
	public Toggle optSound;
	public Toggle optLefthand;
	public Text Loading, KMtext, Speedtext, Startext, StarNbLabel;
	
	public GameObject BtGo;
	public GameObject BtLoading;
	
	float AdSizeI6;
	public GameObject IASi6;
	AudioSource audioClic;
	
	string StepDraw;
	
	public static AsyncOperation loadingLevel;
	int StepLoading;
	float countWaitGo;
	
	int StepLoadingLabel;
	float countLoadingLabel;
	
	GameObject myCar;
	bool showAdmobNow;
	bool showRate;
	public static bool GoGarage;
	bool HaveToRefreshAdsBackscreen;
	public GameObject chooseUI;
	
	void Awake () {
		
		showAdmobNow = false;
		
		StepLoading = 0;
		
		// The sound toggle is checked when everything is muted; onClickOptionSound writes isOn
		// straight back to Config.muteAll.
		optLefthand.isOn = Config.leftHand;
		optSound.isOn = Config.muteAll;
		
		}

	void Start () {

        GarageAnalytics.actSecondMap(false);
        
		KMtext.text = FPLocalization.Instance.GetTS ("total_dist") + " " + FPLocalization.Instance.NumberToLocalizedString (Config.DistanceKM.ToString ("F1")) + " " + FPLocalization.Instance.GetTS ("km");
		Speedtext.text = FPLocalization.Instance.GetTS ("max_speed_tips") +" "+ FPLocalization.Instance.NumberToLocalizedString ((Config.MaxSpeed*Config.SpeedAdjust).ToString ("F0")) +" "+ FPLocalization.Instance.GetTS ("km/h");
		StarNbLabel.text = ": " + FPLocalization.Instance.NumberToLocalizedString (Config.STARS.ToString ());
		
		
		myCar = GameObject.Find ("Player");
		
		AdSizeI6 = 175 * Config.WidthRatio;
		float AdSize2 = AdSizeI6 * 1.6f;

		// The ad frame is 175 × WidthRatio wide and 1.6 times that high, for example 280 × 448 at
		// a WidthRatio of 1.6.
		IASi6.GetComponent<GUITexture>().pixelInset = new Rect (0, 0, AdSizeI6, AdSize2);
		
		if (!Config.muteAll) { AudioListener.pause = false; }
		
		audioClic = GameObject.Find ("ClicButton").GetComponent<AudioSource>();
		
		// SendStat runs only on a Start that finds Config.StatOnce unset.
		if (!Config.StatOnce) {
			Config.StatOnce = true;
			SendStat ();
			}
		
		SelectUi ("Menu");

		if(!Config.NOADS) {
			
        float pixelScale = Screen.dpi / 160;
		int fNewWidthPixel = Mathf.RoundToInt (Screen.width * 0.6f);
		int left=Mathf.RoundToInt ((fNewWidthPixel / 2.0f - 150 * pixelScale) / pixelScale);
		int bottom=Mathf.RoundToInt ((Screen.height / 2.0f - 125 * pixelScale) / pixelScale);
        
		if(left <0) { left=0; }
		if(bottom <0) { bottom=0; }
		
		
			}
		
        setRateAndTabStar();

        // testMove jumps straight to the garage: Update sees GoGarage and calls onClickGarage.
        if (testMove) {
            GarageAnalytics.heliName = 5;
            GoGarage = true;
            }
		}
	
	void OnApplicationFocus() {
		// If focus returns while the short Ads screen is up, the pending SelectUiMenu Invoke is
		// cancelled and the menu shows at once.
		if (StepDraw == "Ads") {
			CancelInvoke ();
			SelectUiMenu ();
			}
		}
	
	void OnEnable () {
		// Restores the music position that onClickLoading or onClickGarage saved before stopping
		// the source.
		GetComponent<AudioSource>().time = Config.AudioTime;
		if (!GetComponent<AudioSource>().isPlaying && !Config.muteMusic) { GetComponent<AudioSource>().Play (); }
		}

	void OnApplicationPause(bool isPause) {
		// On resume, a muted game pauses the listener again so audio stays silent.
		if (!isPause && Config.muteAll) { AudioListener.pause = true; }
		}
	
	void SelectUiMenu() {
		SelectUi ("Menu");
		}
	
	void SelectUi(string ui) {
		// Every panel is switched off first, so only the branch below decides what is visible;
		// chooseUI is not in this list and is handled by the branches that need it.
		uiMenu.SetActive (false);
		uiOption.SetActive (false);
		uiAbout.SetActive (false);
		uiPub.SetActive (false);
		uiLoading.SetActive (false);
		IASi6.SetActive (false);
		myCar.SetActive (false);
		
		if (ui == "Menu") {
			// Config.toMenu is set, for one, by onClickPlayAbort. LoadAndDisplayInt may call
			// SelectUi("Ads") from inside this call; this branch then re-enables the menu,
			// StepDraw ends as Menu, and the Invoke scheduled by Ads still fires 1.5 s later.
			if (Config.toMenu && !Config.NOADS) {
				LoadAndDisplayInt (false);
				}
			chooseUI.SetActive (false);
			uiMenu.SetActive (true);
			IASi6.SetActive (true);
			myCar.SetActive (true);
            background.sprite = background1;
			if (HaveToRefreshAdsBackscreen) {
				}
			HaveToRefreshAdsBackscreen = false;
			} 
		else if (ui == "About") { 
			uiAbout.SetActive (true);
            background.sprite = background2;
            } 
		else if (ui == "Select") { 
			chooseUI.SetActive (true);
            background.sprite = background4;

            }
        else if (ui == "Option") { 
			uiOption.SetActive (true);
            background.sprite = background2;
            }
        else if (ui == "Ads") { 
            background.sprite = background1;
            // The string must match the method name SelectUiMenu; renaming that method stops the
            // delayed return to the menu.
            Invoke ("SelectUiMenu", 1.5f);
			}
        else if (ui == "Pub") {
			}
		else if (ui == "Quit") {
			HaveToRefreshAdsBackscreen = true;
			uiPub.SetActive (true);
			uiPubIas.SetActive (false);
			uiPubQuit.SetActive (true);
			// The quit dialog offers the rate variant only when setRateAndTabStar found more than
			// 6 stars and no earlier rating.
			if (showRate) { uiPubQuitYN.SetActive (false); uiPubQuitYNR.SetActive (true); }
			else { uiPubQuitYN.SetActive (true); uiPubQuitYNR.SetActive (false); }
            background.sprite = background2;
            }
		else if (ui == "Loading") {
			uiLoading.SetActive (true);
            // clickMap1 and clickMap2 set GarageAnalytics.map2 before calling onClickLoading, so
            // this background matches the chosen map.
            if(!GarageAnalytics.map2) { background.sprite = background3; }
            else { background.sprite = background5; }
		}
		else if (ui == "None") { 
            background.sprite = background1;
            }
		
		// Recorded last, so a nested SelectUi call made inside a branch is overwritten by the
		// outer name.
		StepDraw = ui;
		}
	
	void setRateAndTabStar() {
		int stars = 0;
		
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			// Missing keys count as 0, so unplayed missions add nothing.
			int missionStars = PlayerPrefs.GetInt ("mission_" + Config.AllMissions [i].Id.ToString (), 0);
			stars += missionStars;
			}
        showRate = false;
		// Seven or more total stars with already_rate still 0 turns on the rate version of the
		// quit dialog; onClickQuitRate sets already_rate to 1.
		if (PlayerPrefs.GetInt ("already_rate", 0) == 0 && stars > 6) { showRate = true; }
	}
	
	void SendStat() {
		if (PlayerPrefs.GetInt ("firstlaunch",0) == 0) {
			} else {
			}
		}
	
	IEnumerator WaitForGetRequest (WWW www, int type) {
		// Yielding the WWW suspends the coroutine until the request completes.
		yield return www;
		
		if (www.error == null) {
			if(Config.DEBUG) {
			if(type==0) { Debug.Log ("Stat Ok : FirstLaunch"); }
			if(type==1) { Debug.Log ("Stat Ok : ReLaunch"); }
				}
			
			if (www.text.Length > 0) {
				string[] stat = www.text.Split ('\n');
				int prov = int.Parse (stat [0]);
				
				if (prov != Config.PubProvider) {
					Config.PubProvider = prov;
					 PlayerPrefs.SetInt ("pubprovider", prov);
					PlayerPrefs.Save ();
					}
					
				if (stat.Length >= 2) {
					int hz = int.Parse (stat [1]);
					if (hz > 0 && hz < 5) { Config.PubHz = hz; }
					}
				}
			
			} else if(Config.DEBUG) {
			Debug.Log ("Stat Error : " + www.error);
			}
		yield break;
		} 
	
	public void onClickOption() {
		ADManager.Instance.ShowYS ();
		audioClic.Play ();
		SelectUi ("Option");
		}

    public void onClickAbout() {
        audioClic.Play();
        SelectUi("About");
    }

    public void onClickPub() {
		audioClic.Play ();
		SelectUi ("Pub");
		}
	
	public void clickMap1() {
		ADManager.Instance.ShowYS ();
		// The map 1 bonus-star count is read from PlayerPrefs, with 0 when never saved.
		Startext.text = FPLocalization.Instance.GetTS ("bonus_stars_tips")+" "+ FPLocalization.Instance.NumberToLocalizedString (PlayerPrefs.GetInt ("findstars1", 0).ToString ()) + FPLocalization.Instance.NumberToLocalizedString (" / 10");
		GarageAnalytics.map2 = false;
        chooseUI.SetActive (false);
        onClickLoading(1);
        audioClic.Play();

        }
	
	public void clickMap2() {
		ADManager.Instance.ShowYS ();		
		Startext.text = FPLocalization.Instance.GetTS("bonus_stars_tips")+" "+ FPLocalization.Instance.NumberToLocalizedString (PlayerPrefs.GetInt ("findstars2", 0).ToString ()) + FPLocalization.Instance.NumberToLocalizedString (" / 10");
		GarageAnalytics.map2 = true;
		chooseUI.SetActive (false);
        onClickLoading(2);
        audioClic.Play();		
		}
    
	public void openChoose() {
		ADManager.Instance.ShowYS ();
		SelectUi ("Select");
		}
	
	public void backChoose() {
		chooseUI.SetActive (false);
		SelectUi ("Menu");
		}
	
	public void onClickLoading(int mapN) {
		audioClic.Play ();
		SelectUi ("Loading");
		showAdmobNow = true;
		StepLoading = 1;
		StepLoadingLabel = 0;
		countWaitGo = 0f;
		countLoadingLabel = 0f;
		
		// Saves the music position only if it is playing, for OnEnable to restore later.
		if (GetComponent<AudioSource>().isPlaying) { Config.AudioTime = GetComponent<AudioSource>().time; }
		GetComponent<AudioSource>().Stop ();
		
		BtGo.SetActive (false);
		BtLoading.SetActive (true);

        // The scene name is built from the map number, giving FreeFlight1 or FreeFlight2. With
        // allowSceneActivation false, Unity loads the scene but holds progress at 0.9 until
        // activation is allowed, which is why Update waits for progress above 0.8.
        loadingLevel = Application.LoadLevelAsync("FreeFlight" + mapN);
        loadingLevel.allowSceneActivation = false;
        if(mapN==2) { GarageAnalytics.actSecondMap(true); }
        }

    public void onClickPlay() {
		// Allowing activation switches to the loaded map; the static reference is then cleared.
		loadingLevel.allowSceneActivation = true;
        loadingLevel = null;
        hideAdmob ();		
		}
	
	public void onClickPlayAbort() {
		// Setting Config.toMenu makes the reloaded menu run LoadAndDisplayInt; the held scene is
		// released before the Menu scene load is requested.
		Config.toMenu = true;
		loadingLevel.allowSceneActivation = true;
		loadingLevel = null;
		hideAdmob ();
		SceneManager.LoadScene ("Menu");
		}
	
	public void onClickGarage() {
		ADManager.Instance.ShowYS ();
		if (GetComponent<AudioSource>().isPlaying) { Config.AudioTime = GetComponent<AudioSource>().time; }
		GetComponent<AudioSource>().Stop ();
		SelectUi ("None");
		SceneManager.LoadScene ("Garage");
		}
	
	public void onClickBack() {
		audioClic.Play ();
		SelectUi ("Menu");
		}
	
	public void onClickQuitYes() {
		ADManager.Instance.ExitGame ();
		}
	
	public void onClickQuitNo() {
		audioClic.Play ();
		SelectUi ("Menu");
		}
	
	public void onClickQuitRate() {
		audioClic.Play ();
		PlayerPrefs.SetInt ("already_rate", 1);
		}
	
	public void onClickOptionSound() {
		Config.muteAll = optSound.isOn;
		if (audioClic != null) { audioClic.Play (); }
		if (Config.muteAll) { 
			PlayerPrefs.SetInt ("muteall", 1);
			AudioListener.pause = true; } 
		else { 
			PlayerPrefs.SetInt ("muteall", 0);
			AudioListener.pause = false; }
		
		}
	
	public void onClickOptionLefthand() {
		Config.leftHand = optLefthand.isOn;
		if (audioClic != null) { audioClic.Play (); }
		if (Config.leftHand) { PlayerPrefs.SetInt ("lefthand", 1); } else { PlayerPrefs.SetInt ("lefthand", 0); }
		
		}
	
	void Update () {
		if (GoGarage) { onClickGarage (); GoGarage = false; }
		
		if (Input.GetKeyDown (KeyCode.Escape) == true) {
			// Escape priority: from the menu or ads screen it opens the quit dialog; once a map
			// load has started it aborts back to the menu; from any other panel it returns to the
			// menu.
			if (StepDraw == "Menu" || StepDraw == "Ads") {
				audioClic.Play ();
				SelectUi ("Quit"); }
			else if (StepLoading != 0) { 
				hideAdmob ();
				onClickPlayAbort (); }
			else if (StepDraw != "Ads") {
				audioClic.Play ();
				SelectUi ("Menu"); }
			}
		
		if (StepLoading == 1) {
			if (showAdmobNow) {
				showAdmob ();
				showAdmobNow = false;
				}
			
			countWaitGo += Time.deltaTime;
			
			countLoadingLabel += Time.deltaTime;
			// Every 0.2 s the label advances through six states (none, one, two, three, two and
			// one dot), so the dots rise and fall over a 1.2 s cycle.
			if (countLoadingLabel > 0.2f) {
				countLoadingLabel = 0f;
				if(StepLoadingLabel==0) { Loading.text = FPLocalization.Instance.GetTS ("loading"); } 
				else if(StepLoadingLabel==1) { Loading.text = FPLocalization.Instance.GetTS ("loading")+"."; } 
				else if(StepLoadingLabel==2) { Loading.text = FPLocalization.Instance.GetTS ("loading")+".."; } 
				else if(StepLoadingLabel==3) { Loading.text = FPLocalization.Instance.GetTS ("loading")+"..."; }
				else if(StepLoadingLabel==4) { Loading.text = FPLocalization.Instance.GetTS ("loading")+".."; }
				else if(StepLoadingLabel==5) { Loading.text = FPLocalization.Instance.GetTS ("loading")+"."; }
				StepLoadingLabel++;
				if(StepLoadingLabel>5) { StepLoadingLabel = 0; }
				}

            // The Go button replaces the loading indicator once 3.8 s have passed (at once when
            // NOADS is set) and the load reports more than 0.8; StepLoading 2 then keeps this
            // block from running again.
            if (countWaitGo>3.8f || Config.NOADS) {
                if (loadingLevel != null) {
                    if (loadingLevel.progress > 0.8f) {
                        StepLoading = 2;
                        BtGo.SetActive(true);
                        BtLoading.SetActive(false);
                        countWaitGo = 0f;
                    }
                }
                }
            }

		}
	
	void hideAdmob() {
		}
	
	void showAdmob() {
		}
	
	void LoadAndDisplayInt(bool force) {
		// menHangar counts returns to the menu: the first call only increments it, and the second
		// shows the Ads screen and resets it to 0, so the ad screen comes every other return.
		// toMenu is cleared either way.
		if (Config.menHangar < 1) { Config.menHangar++; } else {
			SelectUi ("Ads");
			if(!Config.NOADS) {
				Debug.Log ("---------------SHOW INT MENU-----------");
			}
			Config.menHangar=0; }
			Config.toMenu = false;
		
		}
	}
