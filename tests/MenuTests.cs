/*
 * Checks the main menu scene through its Menu46 component: saved options and stars at start-up,
 * moving between panels and the quit prompts, the option toggles across restarts, the rate prompt,
 * loading a map, the garage, the credits and per-map progress. Most tests seed PlayerPrefs or
 * Config, call Load("Menu") and then call Menu46's click methods as button presses, stepping
 * frames between them. Two tests use Session instead, which runs Program.Main on typed commands
 * and splits the console output at each scene print, so prints[0] is whatever came before the
 * first scene print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the main menu does, through the Menu scene.
/// </summary>
public class MenuTests : GameTest {

	/// <summary>
	/// Looked up again on each use, so after every Load it is the Menu46 of the scene just loaded.
	/// </summary>
	static Menu46 Menu { get { return Find<Menu46> (); } }

	/// <summary>
	/// The sprite name of the menu's background image, used to tell which screen is showing.
	/// </summary>
	static string Background { get { return Menu.background.sprite.name; } }

	[Fact]
	public void StartUpLoadsSavedOptionsAndStarsAndShowsStats () {
		PlayerPrefs.SetInt ("muteall", 1);
		PlayerPrefs.SetInt ("lefthand", 1);
		PlayerPrefs.SetInt ("mission_1", 2);
		PlayerPrefs.SetInt ("mission_21", 3);
		Config.DistanceKM = 12.5f;
		Config.MaxSpeed = 25;
		Load ("Menu");
		Assert.True (Config.muteAll && Config.leftHand);
		Assert.True (Menu.optSound.isOn && Menu.optLefthand.isOn);
		// The total sums every mission key: 2 + 3 = 5 stars.
		Assert.Equal (5, Config.STARS);
		Assert.Equal ("总距离 12.5 公里", Menu.KMtext.text);
		// MaxSpeed 25 is shown as 100, four times the stored value.
		Assert.Equal ("最高速度 100 公里/小时", Menu.Speedtext.text);
		Assert.Equal (": 5", Menu.StarNbLabel.text);
		Assert.True (Menu.uiMenu.activeSelf);
		}

	[Fact]
	public void EachScreenShowsItsPanelAndEscapeGoesBackOrAsksToQuit () {
		Load ("Menu");
		Menu.onClickOption ();
		Assert.True (Menu.uiOption.activeSelf && !Menu.uiMenu.activeSelf);
		Assert.Equal ("bg_panel", Background);
		// Escape from the options screen goes back to the main panel and restores the bg_menu
		// background.
		Key (KeyCode.Escape);
		Assert.True (Menu.uiMenu.activeSelf && !Menu.uiOption.activeSelf);
		Assert.Equal ("bg_menu", Background);
		Menu.onClickAbout ();
		Assert.True (Menu.uiAbout.activeSelf && !Menu.uiMenu.activeSelf);
		Menu.onClickBack ();
		Assert.True (Menu.uiMenu.activeSelf && !Menu.uiAbout.activeSelf);
		Menu.openChoose ();
		Assert.True (Menu.chooseUI.activeSelf);
		Assert.Equal ("bg_choose", Background);
		Menu.backChoose ();
		Assert.True (Menu.uiMenu.activeSelf && !Menu.chooseUI.activeSelf);
		Menu.onClickPub ();
		Assert.False (Menu.uiMenu.activeSelf);
		Menu.onClickBack ();
		// Escape on the main panel opens the ad panel with its quit part showing and its other
		// part hidden, and onClickQuitNo returns to the main panel.
		Key (KeyCode.Escape);
		Assert.True (Menu.uiPub.activeSelf && Menu.uiPubQuit.activeSelf && !Menu.uiPubIas.activeSelf && !Menu.uiMenu.activeSelf);
		Menu.onClickQuitNo ();
		Assert.True (Menu.uiMenu.activeSelf && !Menu.uiPub.activeSelf);
		}

	[Fact]
	public void OptionsFollowTheTogglesAndShowAgainOnANewStart () {
		// Each command is followed by a scene print, and the test expects prints[4] to show both
		// toggles ticked after the second toggle.
		string[] prints = Session ("Menu46.onClickOption", "toggle Sound", "toggle Lefthand");
		Assert.Contains ("Sound: [x]\n  ui Canvas/OptionPanel/Lefthand: [x]\n", prints [4]);
		Assert.True (Config.muteAll && Config.leftHand);
		// Only the two toggled keys are in the prefs file, each saved as 1.
		Assert.Equal (new[] { "lefthand=1", "muteall=1" }, File.ReadAllLines (prefs).Order ());

		// This second start reads muteall = 1 and logs the pause. Toggling Sound with the options
		// panel closed is logged as an error. Once the panel is open it shows both ticked, and
		// toggling Sound again unpauses and saves muteall = 0.
		prints = Session ("toggle Sound", "Menu46.onClickOption", "toggle Sound");
		Assert.Contains ("sound paused", prints [1]);
		Assert.Contains ("error: no active toggle Sound", prints [1]);
		Assert.Contains ("Sound: [x]\n  ui Canvas/OptionPanel/Lefthand: [x]\n", prints [3]);
		Assert.DoesNotContain ("sound paused", prints [4]);
		Assert.False (Config.muteAll || AudioListener.pause);
		Assert.Contains ("muteall=0", File.ReadAllLines (prefs));
		}

	[Fact]
	public void RateShowsOnlyOverSixStarsUntilRatedAndYesQuits () {
		PlayerPrefs.SetInt ("mission_1", 3);
		PlayerPrefs.SetInt ("mission_2", 3);
		Load ("Menu");
		Key (KeyCode.Escape);
		// Six stars (3 + 3) give the plain yes/no quit prompt.
		Assert.True (Menu.uiPubQuitYN.activeSelf && !Menu.uiPubQuitYNR.activeSelf);

		PlayerPrefs.SetInt ("mission_3", 1);
		Load ("Menu");
		Key (KeyCode.Escape);
		// A seventh star brings the prompt with the rate choice. onClickQuitRate saves
		// already_rate = 1, after which the plain prompt returns.
		Assert.True (Menu.uiPubQuitYNR.activeSelf && !Menu.uiPubQuitYN.activeSelf);
		Menu.onClickQuitRate ();
		Assert.Equal (1, PlayerPrefs.GetInt ("already_rate"));

		Load ("Menu");
		Key (KeyCode.Escape);
		Assert.True (Menu.uiPubQuitYN.activeSelf && !Menu.uiPubQuitYNR.activeSelf);
		Menu.onClickQuitYes ();
		// onClickQuitYes ends the program through Application.Quit, which sets Host.quit.
		Assert.True (Host.quit);
		}

	[Fact]
	public void ChoosingMapOneLoadsItHeldUntilGoThenPlayOpensIt () {
		PlayerPrefs.SetInt ("findstars1", 4);
		Load ("Menu");
		Menu.openChoose ();
		Menu.clickMap1 ();
		// The saved findstars1 count is shown out of 10 once map 1 is chosen.
		Assert.Equal ("奖励星星 4 / 10", Menu.Startext.text);
		Assert.True (Menu.uiLoading.activeSelf && !Menu.chooseUI.activeSelf && !Menu.BtGo.activeSelf);
		Assert.Equal ("bg_map1", Background);
		var labels = Enumerable.Range (0, 40).Select (i => { Frames (); return Menu.Loading.text; }).Distinct ();
		// Over 40 frames the loading label runs from empty to three dots, giving five distinct
		// texts.
		Assert.Equal (new[] { "", "加载中", "加载中.", "加载中..", "加载中..." }, labels.OrderBy (l => l.Length));
		Wait (2.3f);
		// Go is still hidden after 40 + 69 frames (about 3.6 s) and shown after 6 more. Through
		// this the scene stays Menu, because the load is held until onClickPlay, and FreeFlight1
		// is current one frame later.
		Assert.False (Menu.BtGo.activeSelf);
		Wait (0.2f);
		Assert.True (Menu.BtGo.activeSelf && !Menu.BtLoading.activeSelf);
		Assert.Equal ("Menu", Host.sceneName);
		Menu.onClickPlay ();
		Frames ();
		Assert.Equal ("FreeFlight1", Host.sceneName);
		}

	[Fact]
	public void MapTwoSetsTheSecondMapAndOpensFreeFlight2 () {
		Load ("Menu");
		Menu.clickMap2 ();
		// Choosing map 2 sets both static flags that mark the second map.
		Assert.True (GarageAnalytics.map2 && Config.is2map);
		Assert.Equal ("bg_map2", Background);
		// 4 s is longer than map 1 needed before Go showed.
		Wait (4);
		Menu.onClickPlay ();
		Frames ();
		Assert.Equal ("FreeFlight2", Host.sceneName);
		}

	[Fact]
	public void AbortingTheLoadReturnsToMenuWithAdsEverySecondReturn () {
		string[] prints = Session ("Menu46.clickMap1", "key Escape", "Menu46.clickMap1", "key Escape", "Menu46.onClickOption", "wait 1.6");
		string menu = "Menu\n  ui Canvas/Background: bg_menu\n  ui Canvas/MenuPanel/Distance: 总距离 0.0 公里\n  ui Canvas/MenuPanel/Speed: 最高速度 0 公里/小时\n  ui Canvas/MenuPanel/Stars: : 0\n";
		// Prints 3, 5 and 7 each open with the plain main menu, and no output anywhere contains
		// "error".
		Assert.All (new[] { prints [3], prints [5], prints [7] }, p => Assert.StartsWith (menu, p));
		Assert.DoesNotContain ("error", string.Concat (prints));
		// The SHOW INT MENU line appears in prints[4] alone, so it shows up once, not on both
		// returns from loading, and Config.toMenu ends cleared.
		Assert.Equal (new[] { 4 }, Enumerable.Range (0, prints.Length).Where (i => prints [i].Contains ("SHOW INT MENU")));
		Assert.False (Config.toMenu);
		}

	[Fact]
	public void GarageKeepsTheMusicTimeAndLoadsTheGarage () {
		Load ("Menu");
		AudioSource music = Menu.GetComponent<AudioSource> ();
		Wait (3);
		Menu.onClickGarage ();
		// After 90 frames onClickGarage stores the music time, close to 3.03 s, and stops the
		// music. The garage scene loads one frame later.
		Assert.Equal (3.03f, Config.AudioTime, 0.05f);
		Assert.False (music.isPlaying);
		Frames ();
		Assert.Equal ("Garage", Host.sceneName);
		Load ("Menu");
		// Back in the menu, the music resumes from the stored time and has gone on by one 1/30 s
		// frame after the load.
		Assert.Equal (Config.AudioTime + 1 / 30f, Menu.GetComponent<AudioSource> ().time, 0.001f);
		Menu46.GoGarage = true;
		// With GoGarage set, the menu goes straight on to the garage within two frames.
		Frames (2);
		Assert.Equal ("Garage", Host.sceneName);
		}

	[Fact]
	public void CreditsDrawOnlyOnTheAboutScreenSizedFromWidthRatio () {
		Config.WidthRatio = 1.5f;
		Load ("Menu");
		Frames ();
		// The credits are drawn only while the about screen is open.
		Assert.DoesNotContain ("汽车钢筋混凝土", Drawn ());
		Menu.onClickAbout ();
		Frames ();
		Assert.Equal (new[] { "汽车钢筋混凝土", "Sample Studio生产©2016", "contact@studio.example", "音乐", "Copyright", "停车标志：木制", "谢谢你的演奏" }, Drawn ());
		// With WidthRatio 1.5 the title style is sized 45 and the text style 30.
		Assert.Equal (45, Config.guiskin.GetStyle ("CreditTitre").fontSize);
		Assert.Equal (30, Config.guiskin.GetStyle ("CreditText").fontSize);
		// 240 - 45 * 0.9 * 7 = 240 - 283.5 = -43.5, which is half of the 480 screen height less
		// seven times 0.9 of the title size.
		Assert.Equal (240 - 45 * 0.9f * 7, DrawOf ("汽车钢筋混凝土").rect.y, 3);
		}

	[Fact]
	public void MapProgressCountsEachMapsMissionsAndStars () {
		PlayerPrefs.SetInt ("mission_1", 3);
		PlayerPrefs.SetInt ("mission_2", 1);
		PlayerPrefs.SetInt ("mission_21", 2);
		Load ("Menu");
		Menu.openChoose ();
		Frames ();
		MapsProgress progress = Find<MapsProgress> ();
		// Mission keys 1 and 2 count toward map 1 and key 21 toward map 2, each out of 20 missions
		// and 90 stars. That gives map 1 two missions with 3 + 1 = 4 stars and map 2 one mission
		// with 2.
		Assert.Equal ("Missions: 2/20", progress.levels1.text);
		Assert.Equal ("Stars: 4/90", progress.stars1.text);
		Assert.Equal ("Missions: 1/20", progress.levels2.text);
		Assert.Equal ("Stars: 2/90", progress.stars2.text);
		}
	}
