/*
 * Drives the free-flight scene frame by frame through GameTest's helpers and checks HUD message
 * priority, the minimap and whole map, landing, traffic, quality settings, object detail, sky
 * colours and an animation script. Each test loads FreeFlight1, in some cases after presetting
 * PlayerPrefs or Config.Quality. It then moves the Player with Move, which also runs one frame,
 * and reads results from GUI.draws through Drawn and DrawOf, from Config statics, or from
 * components found with Find. Time is counted in frames at 30 per second, so Wait(0.2f) runs 6
 * frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the free-flight maps do, through the FreeFlight1 scene.
/// </summary>
public class FlightTests : GameTest {

	/// <summary>
	/// Looked up again on each use as the first active Write component, so it always belongs to the
	/// scene loaded at that moment.
	/// </summary>
	static Write Hud { get { return Find<Write> (); } }

	/// <summary>
	/// Putting the player at (100, 5, 100) one frame after load starts mission 1, as the landing
	/// test shows through Config.MissionStep turning to in-game.
	/// </summary>
	static void StartParking () {
		Load ("FreeFlight1");
		Move ("Player", 100, 5, 100);
		}

	[Fact]
	public void HudDrawsMessagesInPriorityWithArrowAndScorePanel () {
		StartParking ();
		Hud.ecrireTopLeft ("降落", 2, true);
		Hud.changeBeacon (GameObject.Find ("LandingZone").transform);
		// Two frames after the top-left message and the beacon are set, the draw list opens with
		// the message, the beacon arrow's text and the star score line, in that order.
		Frames (2);
		Assert.Equal (new[] { "降落", "a1n2", "收集的星星: 0 / 2" }, Drawn ().Take (3));
		Assert.Equal (new Color (0, 0.88f, 0), DrawOf ("降落").color);
		Assert.Equal (90, DrawOf ("a1n2").rotation, 3);
		Assert.Equal ("GameLabelLeft", DrawOf ("收集的星星: 0 / 2").style);

		// A mission message replaces the top-left one and is drawn red. An intro then takes first
		// place over it, and a pause message over both, with only one of the three drawn at a
		// time.
		Hud.ecrireMission ("任务失败", 1);
		Frames ();
		Assert.Equal ("任务失败", Drawn () [0]);
		Assert.DoesNotContain ("降落", Drawn ());
		Assert.Equal (new Color (0.88f, 0, 0), DrawOf ("任务失败").color);
		Hud.ecrireIntro ("欢迎", 0.5f);
		Frames ();
		Assert.Equal ("欢迎", Drawn () [0]);
		Hud.ecrirePause ();
		Frames ();
		Assert.Equal ("暂停：任务 1", Drawn () [0]);
		Assert.Single (Drawn (), t => t.StartsWith ("暂停") || t == "欢迎" || t == "任务失败");
		Hud.clearPause ();
		// 0.6 s is 18 frames. That outlasts the 0.5 s intro but not the 1 s mission message, so
		// after clearPause the mission message is back on top.
		Wait (0.6f);
		Assert.Equal ("任务失败", Drawn () [0]);
		// Clear drops every message, which leaves the score panel line first.
		Hud.Clear ();
		Frames ();
		Assert.Equal ("收集的星星: 0 / 2", Drawn () [0]);
		}

	[Fact]
	public void MinimapFollowsThePlayerAndWholeMapShowsMarkersWithStars () {
		PlayerPrefs.SetInt ("mission_1", 2);
		PlayerPrefs.SetInt ("mission_7", 1);
		Load ("FreeFlight1");
		Move ("Player", 0, 30, 0, 45);
		// With Screen.width 800 the minimap is a 150-pixel square in the top-right corner (800 -
		// 150 = 650), and the player icon turns with the yaw given to Move.
		Assert.Equal (new Rect (650, 0, 150, 150), DrawOf ("map1").rect);
		Assert.Equal (45, DrawOf ("player").rotation);
		MapGui map = Find<MapGui> ();
		map.wholemapShow ();
		Assert.Null (GameObject.Find ("GarageButton"));
		// After 6 frames the whole map fills a 480 square at x = 800 - 480 = 320, with
		// Screen.height being 480.
		Wait (0.2f);
		Assert.Equal (new Rect (320, 0, 480, 480), DrawOf ("map1").rect);
		// Each mission marker draws "level", its Id and three stars, with as many on as it has
		// saved stars (mission_1 = 2, mission_7 = 1, mission_15 none). The player icon is drawn
		// last.
		Assert.Equal (new[] { "map1", "level", "1", "star_on", "star_off", "star_on", "level", "7", "star_on", "star_off", "star_off", "level", "15", "star_off", "star_off", "star_off", "player" }, Drawn ());
		// The change shows on the next frame, so markers follow ManageMission.tabStar and not only
		// what PlayerPrefs held at load.
		Find<ManageMission> ().tabStar [0] = 3;
		Frames ();
		Assert.Equal (new[] { "star_on", "star_on", "star_on" }, Drawn ().Skip (3).Take (3));
		map.wholemapHide ();
		Wait (0.2f);
		Assert.Equal (new Rect (650, 0, 150, 150), DrawOf ("map1").rect);
		Assert.NotNull (GameObject.Find ("GarageButton"));
		}

	[Fact]
	public void LandingInTheZoneWinsTheMissionAndSavesItsStars () {
		Load ("FreeFlight1");
		Assert.Equal (Config.mstepNone, Config.MissionStep);
		// This score is reset to 0 when mission 1 starts at (100, 5, 100).
		Config.currentScore = 5;
		Move ("Player", 100, 5, 100);
		Assert.Equal (1, Config.currentMISSION.Id);
		Assert.Equal (0, Config.currentScore);
		Assert.Equal (Config.mstepInGame, Config.MissionStep);
		Move ("Player", -100, 5, -100);
		Assert.Equal (1, Config.currentMISSION.Id);
		Config.currentScore = 1;
		// Sitting at height 1 in the landing spot with score 1 is still in game after 21 frames
		// and a win after 27. The win gives 2 stars, matching the parking rule in RuleTests.
		Move ("Player", 200, 1, 100);
		Wait (0.7f);
		Assert.Equal (Config.stepInGame, Config.Step);
		Wait (0.2f);
		Assert.Equal (Config.stepWinMission, Config.Step);
		Assert.Equal (Config.mstepEnd, Config.MissionStep);
		Assert.Equal (2, Config.STARS);
		Assert.Equal (2, Find<ManageMission> ().tabStar [0]);
		// The stars reach the prefs file on disk, so they were saved, and the menu loaded
		// afterwards shows the new total.
		Assert.Contains ("mission_1=2", File.ReadAllLines (prefs));
		Load ("Menu");
		Assert.Equal (": 2", Find<Menu46> ().StarNbLabel.text);
		}

	[Fact]
	public void TrafficWakesNearThePlayerAndIsDroppedFiveSecondsBehind () {
		Load ("FreeFlight1");
		AIMain[] cars = Find<ControlAI> ().allAI;
		Frames ();
		// Both cars start inactive. At (0, 30, 150) the first wakes and lies ahead of the player
		// (under 10 degrees), while the second stays asleep.
		Assert.False (cars [0].gameObject.activeSelf || cars [1].gameObject.activeSelf);
		Move ("Player", 0, 30, 150);
		Frames ();
		Assert.True (cars [0].gameObject.activeSelf);
		Assert.False (cars [1].gameObject.activeSelf);
		Assert.True (cars [0].AnglePlayer < 10);
		// At z = 600 the car is behind (over 170 degrees). It survives 4.7 s more and is destroyed
		// by 5.1 s, which is checked with Unity's rule that a destroyed object equals null.
		Move ("Player", 0, 30, 600);
		Frames ();
		Assert.True (cars [0].AnglePlayer > 170);
		Wait (4.7f);
		Assert.True (cars [0] != null);
		Wait (0.4f);
		Assert.True (cars [0] == null);
		}

	[Fact]
	public void QualitySetsTerrainCameraAndObjectDistanceAndRefreshesOnceASecond () {
		// Each tuple holds quality, heightmapPixelError, basemapDistance, treeDistance,
		// detailObjectDistance, Config.ObjectDistance and farClipPlane. Detail density is expected
		// to be 0.4 only when the detail distance is above 0.
		var expected = new[] { (-1, 200f, 700f, 500f, 0f, 300f, 1500f), (0, 100f, 750f, 1250f, 0f, 500f, 2500f), (1, 50f, 800f, 2000f, 150f, 550f, 2500f) };
		foreach (var (quality, pixelError, basemap, trees, grass, objects, far) in expected) {
			Config.Quality = quality;
			Load ("FreeFlight1");
			Terrain terrain = Find<Terrain> ();
			Assert.Equal ((pixelError, basemap, trees, grass, grass > 0 ? 0.4f : 0f), (terrain.heightmapPixelError, terrain.basemapDistance, terrain.treeDistance, terrain.detailObjectDistance, terrain.detailObjectDensity));
			Assert.Equal ((objects, far), (Config.ObjectDistance, Camera.main.farClipPlane));
			}
		// Over 93 frames (3.1 s) the refresh flag is set on exactly three frames and never on two
		// in a row, which means one frame each second.
		bool[] refresh = Enumerable.Range (0, 93).Select (i => { Frames (); return Config.refreshObjectQuality; }).ToArray ();
		Assert.Equal (3, refresh.Count (r => r));
		Assert.DoesNotContain (true, refresh.Zip (refresh.Skip (1), (a, b) => a && b));
		}

	[Fact]
	public void ObjectDetailFollowsDistanceOnlyOnRefreshFrames () {
		Load ("FreeFlight1");
		// The first detail group starts off. Moving near does not switch it on that same frame,
		// only on a refresh frame within the next 1.1 s.
		GameObject houses = Find<ManageObjectDetail> ().allActive [0];
		Assert.False (houses.activeSelf);
		Move ("Player", 900, 30, 900);
		Assert.False (houses.activeSelf);
		Wait (1.1f);
		Assert.True (houses.activeSelf);
		}

	[Fact]
	public void SkyColoursReachEveryRendererAndClearFlagsSetTheCameraToDepth () {
		Load ("FreeFlight1");
		Assert.Equal (CameraClearFlags.Depth, Camera.main.clearFlags);
		Color dusk = new Color (0.8f, 0.4f, 0.2f);
		// SetColorsSky is static and sets the named colour on every renderer listed in the scene's
		// ColorioBox.mt.
		ColorioBox.SetColorsSky ("_SkyTint", dusk);
		Assert.All (Find<ColorioBox> ().mt, r => Assert.Equal (dusk, r.material.GetColor ("_SkyTint")));
		}

	[Fact]
	public void AnimationTestPlaysTheNamedStateWhilePlayIsSet () {
		Load ("FreeFlight1");
		animatest test = Find<animatest> ();
		Assert.Equal ("Idle", test.anim.state);
		// With play false and the state cleared, a frame leaves the state null, so the script sets
		// its state only while play is true.
		test.play = false;
		test.anim.state = null;
		Frames ();
		Assert.Null (test.anim.state);
		}
	}
