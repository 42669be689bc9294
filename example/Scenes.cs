using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scenes in code, with just what the scripts look up.
/// </summary>
public static class Scenes {

	public static void Register () {
		Host.AddScene ("Menu", Menu);
		Host.AddScene ("FreeFlight1", () => FreeFlight (1));
		Host.AddScene ("FreeFlight2", () => FreeFlight (2));
		Host.AddScene ("Garage", () => { });
		}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		if (parent != null) { g.transform.parent = parent.transform; }
		g.SetActive (active);
		return g;
		}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Make (name, parent).AddComponent<T> ();
		}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
		}

	static Sprite Picture (string name) {
		return new Sprite { name = name };
		}

	static Texture Tex (string name) {
		return new Texture2D { name = name };
		}

	static void Menu () {
		Add<InitConfig> ("InitConfig").guiskin = new GUISkin ();
		GameObject canvas = Make ("Canvas");
		Image background = Add<Image> ("Background", canvas);
		GameObject menuPanel = Make ("MenuPanel", canvas);
		GameObject optionPanel = Make ("OptionPanel", canvas);
		GameObject aboutPanel = Make ("AboutPanel", canvas);
		aboutPanel.AddComponent<CreditText> ();
		GameObject pubPanel = Make ("PubPanel", canvas);
		GameObject quitPanel = Make ("QuitPanel", pubPanel);
		GameObject loadingPanel = Make ("LoadingPanel", canvas);
		GameObject choosePanel = Make ("ChoosePanel", canvas);
		MapsProgress progress = choosePanel.AddComponent<MapsProgress> ();
		progress.levels1 = Label ("Map1Missions", choosePanel);
		progress.stars1 = Label ("Map1Stars", choosePanel);
		progress.levels2 = Label ("Map2Missions", choosePanel);
		progress.stars2 = Label ("Map2Stars", choosePanel);
		Add<checkCompleteLevels> ("GarageAnalyticsTest", choosePanel);
		Add<AudioSource> ("ClicButton");
		Make ("Player");

		Menu46 menu = Add<Menu46> ("Menu46");
		menu.gameObject.AddComponent<AudioSource> ();
		menu.uiMenu = menuPanel;
		menu.uiOption = optionPanel;
		menu.uiAbout = aboutPanel;
		menu.uiPub = pubPanel;
		menu.uiPubIas = Make ("PubIas", pubPanel);
		menu.uiPubQuit = quitPanel;
		menu.uiPubQuitYN = Label ("QuitYesNo", quitPanel, "是 / 否").gameObject;
		menu.uiPubQuitYNR = Label ("QuitYesNoRate", quitPanel, "是 / 否 / 评分").gameObject;
		menu.uiLoading = loadingPanel;
		menu.background = background;
		menu.background1 = Picture ("bg_menu");
		menu.background2 = Picture ("bg_panel");
		menu.background3 = Picture ("bg_map1");
		menu.background4 = Picture ("bg_choose");
		menu.background5 = Picture ("bg_map2");
		menu.optSound = Add<Toggle> ("Sound", optionPanel);
		menu.optLefthand = Add<Toggle> ("Lefthand", optionPanel);
		menu.optSound.onValueChanged += on => menu.onClickOptionSound ();
		menu.optLefthand.onValueChanged += on => menu.onClickOptionLefthand ();
		menu.KMtext = Label ("Distance", menuPanel);
		menu.Speedtext = Label ("Speed", menuPanel);
		menu.StarNbLabel = Label ("Stars", menuPanel);
		menu.Loading = Label ("Loading", loadingPanel);
		menu.Startext = Label ("BonusStars", loadingPanel);
		menu.BtGo = Label ("Go", loadingPanel, "Go").gameObject;
		menu.BtLoading = Label ("Wait", loadingPanel, "...").gameObject;
		menu.IASi6 = Add<GUITexture> ("IASi6").gameObject;
		menu.chooseUI = choosePanel;
		}

	/// <summary>
	/// Map 1 holds missions 1 (parking), 7 and 15 (race), map 2 missions 21 (parking) and 27.
	/// </summary>
	static void FreeFlight (int mapN) {
		Add<InitConfig> ("InitConfig").guiskin = new GUISkin ();
		Camera camera = Add<Camera> ("Main Camera");
		camera.gameObject.tag = "MainCamera";
		GameObject player = Make ("Player");
		player.layer = 8;
		player.transform.position = new Vector3 (0, 30, 0);
		player.AddComponent<HelicopterController> ();
		player.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 2);
		BoxCollider ground = Add<BoxCollider> ("Ground");
		ground.center = new Vector3 (0, -0.5f, 0);
		ground.size = new Vector3 (3000, 1, 3000);

		GameObject missions = Make ("Missions");
		missions.AddComponent<ManageMission> ();
		int first = mapN == 1 ? 1 : 21;
		Marker (missions, first, new Vector3 (100, 5, 100), new Vector3 (200, 0, 100)).AddComponent<ParkingMain> ();
		if (mapN == 1) {
			Marker (missions, 7, new Vector3 (-100, 5, -100), new Vector3 (-200, 0, -100)).AddComponent<RadarMission> ();
			// The race has no script of its own: its mission object holds only the landing zone.
			Marker (missions, 15, new Vector3 (300, 5, 300), new Vector3 (400, 0, 300));
			}
		else { Marker (missions, 27, new Vector3 (-100, 5, -100), new Vector3 (-200, 0, -100)).AddComponent<ChaseMission> (); }

		GameObject canvas = Make ("Canvas");
		GameObject instructions = Make ("InstructionCanvas", canvas);
		Write write = Add<Write> ("Write");
		write.audioTypeWriter = write.gameObject.AddComponent<AudioSource> ();
		write.InstructionCanvas = instructions;
		write.InstructionText = Label ("InstructionText", instructions);

		MapGui map = Add<MapGui> ("MapGui");
		map.mapN = mapN;
		map.gameObject.AddComponent<GuiButtonRect> ().myRect = new Rect (650, 0, 150, 150);
		map.gameObject.AddComponent<AudioSource> ();
		map.garageButton = Label ("GarageButton", canvas, "车库").gameObject;
		map.txtMap = Tex ("map" + mapN);
		map.txtPlayer = Tex ("player");
		map.txtLevel = Tex ("level");
		map.txtStarOn = Tex ("star_on");
		map.txtStarOff = Tex ("star_off");

		Add<ManageQuality> ("Terrain").gameObject.AddComponent<Terrain> ();
		ManageObjectDetail detail = Add<ManageObjectDetail> ("Village");
		detail.transform.position = new Vector3 (1000, 0, 1000);
		detail.allActive = new GameObject[] { Make ("Houses", detail.gameObject) };

		ControlAI traffic = Add<ControlAI> ("Traffic");
		traffic.allAI = new AIMain[] { Add<AIMain> ("Car1"), Add<AIMain> ("Car2") };
		traffic.allAI [0].transform.position = new Vector3 (0, 0, 400);
		traffic.allAI [1].transform.position = new Vector3 (0, 0, -400);

		ColorioBox sky = Add<ColorioBox> ("Sky");
		sky.mt = new Renderer[] { Add<Renderer> ("SkyDome", sky.gameObject), Add<Renderer> ("Clouds", sky.gameObject) };
		sky.cleroFlags = true;

		animatest test = Add<animatest> ("AnimTest");
		test.anim = test.gameObject.AddComponent<Animator> ();
		test.name = "Idle";
		test.play = true;
		}

	/// <summary>
	/// A mission marker with its inactive "Mission" object, returned for the mission's script, and a landing zone.
	/// </summary>
	static GameObject Marker (GameObject missions, int id, Vector3 position, Vector3 landing) {
		StartMission marker = Add<StartMission> ("Marker" + id, missions);
		marker.ID = id;
		marker.nbMission = (id - 1) % 20 + 1;
		marker.transform.position = position;
		BoxCollider area = marker.gameObject.AddComponent<BoxCollider> ();
		area.isTrigger = true;
		area.size = new Vector3 (10, 10, 10);
		marker.mission = Make ("Mission", marker.gameObject, false);
		GameObject zone = Make ("LandingZone", marker.mission);
		zone.transform.position = landing;
		zone.AddComponent<EndMission> ();
		zone.AddComponent<Clignote> ().isWarning = true;
		BoxCollider zoneArea = zone.AddComponent<BoxCollider> ();
		zoneArea.isTrigger = true;
		zoneArea.size = new Vector3 (10, 4, 10);
		return marker.mission;
		}
	}
