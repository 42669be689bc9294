/*
 * Checks single game rules by setting Config and other statics directly, mostly in the FreeFlight1
 * scene. The rules covered are the score panel lines of several mission types, the wrong-way
 * warning, the typed instruction text, when landing is refused, the star rules of four mission
 * scripts with how a win is kept, and the radar angle of Param2Point. Panel and Rule wrap the
 * setup: each runs one frame or one call and reads back the drawn lines or Config.winNbStar.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the menu and maps rest on: HUD panel texts and warnings, landing refusals, star rules, angles.
/// </summary>
public class RuleTests : GameTest {

	static readonly Color Red = new Color (0.88f, 0, 0), Green = new Color (0, 0.88f, 0);

	/// <summary>
	/// Makes a new mission of the given Id, Type and options current and in game, then runs a
	/// frame. It returns the text and colour of each draw whose style starts with GameLabelLeft, in
	/// draw order.
	/// </summary>
	static (string, Color)[] Panel (int id, int type, int opt1 = 0, int opt2 = 0) {
		Config.currentMISSION = new OneMission { Id = id, Type = type, opt1 = opt1, opt2 = opt2 };
		Config.MissionStep = Config.mstepInGame;
		Frames ();
		return GUI.draws.Where (d => d.style != null && d.style.StartsWith ("GameLabelLeft")).Select (d => (d.text, d.color)).ToArray ();
		}

	[Fact]
	public void ScorePanelShowsEachMissionTypesLinesAndColours () {
		Load ("FreeFlight1");
		Config.winScore = "12";
		Config.currentScore = 1;
		// Type 5 gives two lines, and with currentScore 1 the second is red.
		Assert.Equal (new[] { ("时间 : 12 秒", Color.white), ("触环 : 是", Red) }, Panel (3, 5));
		Config.currentScore3 = 1;
		Assert.Equal (new[] { ("收集的星星: 1 / 1", Color.white), ("正面朝上 : 否", Red) }, Panel (11, 39));
		RadarMission.chasingProgress = 40;
		RadarMission.isCHASING = true;
		// Type 41 shows chase progress in green while chasing. Mission 27 of the same type shows 0
		// % in white with the same statics, so the Id matters as well as the Type.
		Assert.Equal (("目标捕获：40 %", Color.green), Panel (7, 41) [1]);
		Assert.Equal (("目标捕获： 0 %", Color.white), Panel (27, 41) [1]);
		Config.winScore = "50";
		// For type 8 with options 40 and 60, winScore 50 and 70 give different warning colours on
		// the first line. After changeTextFin only one line is left, showing the final winScore.
		Assert.Equal (new[] { ("距离 : 50 米", new Color (0.9f, 0.46f, 0.17f)), ("最大距离 : 1.0 米", Color.white) }, Panel (14, 8, 40, 60));
		Config.winScore = "70";
		Assert.Equal (new Color (0.9f, 0.18f, 0.18f), Panel (14, 8, 40, 60) [0].Item2);
		Find<Write> ().changeTextFin ();
		Assert.Equal (new[] { ("最大距离 : 70 米", Color.white) }, Panel (14, 8, 40, 60));
		Config.currentScore2 = 2;
		Assert.Equal (new[] { ("位置 : 第2名", Color.white) }, Panel (15, 24));
		Config.currentScore3 = 0;
		// Type 33 with currentScore3 at 0 draws no score line at all.
		Assert.Empty (Panel (4, 33));
		}

	[Fact]
	public void WrongWayWarningNeedsTwoSecondsAwayAndFadesBackSlower () {
		Load ("FreeFlight1");
		Move ("Player", 300, 5, 300, 225);
		Write hud = Find<Write> ();
		hud.ecrireTopLeft ("比赛", 0, true);
		hud.changeBeacon (GameObject.Find ("Marker1").transform);
		// From facing 225 the player turns to 45, away from Marker1. The warning stays absent for
		// 57 frames and shows by 63 in the GameLabelLimit style.
		Move ("Player", 300, 5, 300, 45);
		Wait (1.9f);
		Assert.Null (DrawOf ("!! 方向错误 !!"));
		Wait (0.2f);
		Assert.Equal ("GameLabelLimit", DrawOf ("!! 方向错误 !!").style);
		// After turning back, the warning is still drawn at 36 frames and gone by 45.
		Move ("Player", 300, 5, 300, 225);
		Wait (1.2f);
		Assert.NotNull (DrawOf ("!! 方向错误 !!"));
		Wait (0.3f);
		Assert.Null (DrawOf ("!! 方向错误 !!"));
		}

	[Fact]
	public void InstructionsTypeOutHidingTheTopLabelAndAMissionMessageEndsThem () {
		Load ("FreeFlight1");
		Config.currentMISSION = new OneMission { Id = 1, Type = 2 };
		Write hud = Find<Write> ();
		hud.ecrireTopLeft ("停车", 0, false);
		// The canvas opens on the next frame and hides the top-left label. The text is still empty
		// at 16 frames and fully typed at 22, and by 64 frames the canvas is closed and the label
		// is back.
		hud.InstructionMsg ("降落", 2, 0.5f);
		Frames ();
		Assert.True (hud.InstructionCanvas.activeSelf);
		Assert.DoesNotContain ("停车", Drawn ());
		Wait (0.5f);
		Assert.Equal ("", hud.InstructionText.text);
		Wait (0.2f);
		Assert.Equal ("降落", hud.InstructionText.text);
		Wait (1.4f);
		Assert.False (hud.InstructionCanvas.activeSelf);
		Assert.Contains ("停车", Drawn ());

		// A mission message closes an open instruction. With hasFailedExplication set, it adds
		// failedExplication as a second line.
		hud.InstructionMsg ("降落", 0, 0);
		hud.hasFailedExplication = true;
		hud.failedExplication = "撞车了";
		hud.ecrireMission ("失败", 1);
		Frames ();
		Assert.False (hud.InstructionCanvas.activeSelf);
		Assert.Equal ("失败\n撞车了", Drawn () [0]);
		}

	[Fact]
	public void LandingIsRefusedOutsideStepOneInTheAirOrWhileTheZoneIsNotWarning () {
		Load ("FreeFlight1");
		Move ("Player", 100, 5, 100);
		Clignote warning = GameObject.Find ("LandingZone").GetComponent<Clignote> ();
		// Sitting at height 1 for a second is refused while paused. It is also refused at height
		// 2.5 in game, and while the zone's Clignote is not warning.
		Config.Step = Config.stepPause;
		Move ("Player", 200, 1, 100);
		Wait (1);
		Config.Step = Config.stepInGame;
		Move ("Player", 200, 2.5f, 100);
		Wait (1);
		warning.isWarning = false;
		Move ("Player", 200, 1, 100);
		Wait (1);
		Assert.Equal (Config.stepInGame, Config.Step);
		warning.isWarning = true;
		Frames ();
		// Pausing again before the wait keeps the landing refused even with warning back on, so
		// nothing reaches mission_1.
		Config.Step = Config.stepPause;
		Wait (1);
		Assert.Equal (Config.stepPause, Config.Step);
		Assert.Equal (0, PlayerPrefs.GetInt ("mission_1"));
		}

	[Fact]
	public void MissionStarRulesAndWinKeepsTheBetterResult () {
		PlayerPrefs.SetInt ("mission_1", 2);
		Load ("FreeFlight1");
		GameObject mission = GameObject.Find ("Missions");
		Func<float, float, int> parking = Rule (mission.AddComponent<CheckMain> ().MissionOK);
		Func<float, float, int> docker = Rule (mission.AddComponent<DockerBoat> ().MissionOK);
		Func<float, float, int> dodge = Rule (mission.AddComponent<DodgeMain> ().MissionOK);
		Func<float, float, int> demolition = Rule (mission.AddComponent<DemolitionHeli> ().MissionOK);
		// Parking scores 0, 1, 2 and 5 give 1, 2, 3 and 3 stars. Docker weighs both scores, dodge
		// gives fewer stars as its score rises, and demolition needs 6 for two stars and 9 for
		// three.
		Assert.Equal (new[] { 1, 2, 3, 3 }, new[] { 0f, 1, 2, 5 }.Select (s => parking (s, 0)));
		Assert.Equal (new[] { 3, 2, 1 }, new[] { (1f, 0f), (1, 1), (0, 1) }.Select (s => docker (s.Item1, s.Item2)));
		Assert.Equal (new[] { 3, 2, 1, 1 }, new[] { 0f, 1, 2, 5 }.Select (s => dodge (s, 0)));
		Assert.Equal (new[] { 1, 2, 3 }, new[] { 5f, 6, 9 }.Select (s => demolition (s, 0)));

		ManageMission manage = mission.GetComponent<ManageMission> ();
		Config.currentMISSION = Config.AllMissions [0];
		Config.winNbStar = 1;
		manage.WinMission ();
		// With 2 stars saved, a one-star win leaves tabStar, the saved key and STARS all at 2.
		Assert.Equal ((2, 2, 2), (manage.tabStar [0], PlayerPrefs.GetInt ("mission_1"), Config.STARS));
		Config.winNbStar = 3;
		manage.WinMission ();
		// A three-star win raises all three to 3, so STARS grows only by the gain over the saved
		// result.
		Assert.Equal ((3, 3, 3), (manage.tabStar [0], PlayerPrefs.GetInt ("mission_1"), Config.STARS));
		}

	/// <summary>
	/// Sets currentScore and currentScore3, calls the script's MissionOK and returns
	/// Config.winNbStar, so each result rests only on those two statics.
	/// </summary>
	static Func<float, float, int> Rule (Action missionOK) {
		return (score, score3) => {
			Config.currentScore = score;
			Config.currentScore3 = score3;
			missionOK ();
			return Config.winNbStar;
			};
		}

	[Fact]
	public void RadarAngleIsSignedFromTheHeadingOnTheGround () {
		Param2Point point = new Param2Point ();
		Func<float, float, float, float> angle = (x, z, yaw) => {
			// The source sits at height 10 and the target at 0, offset by (x, z) on the ground;
			// the expected angles follow from x and z only.
			point.calculParam (new Vector3 (5, 10, 5), new Vector3 (5 + x, 0, 5 + z), yaw);
			return point.angleXZ;
			};
		// With yaw 0, a target along +x is at +90 and one along -x at -90. Yaw 90 turns +x
		// straight ahead, which gives 0.
		Assert.Equal (90, angle (10, 0, 0), 3);
		Assert.Equal (-90, angle (-10, 0, 0), 3);
		Assert.Equal (0, angle (10, 0, 90), 3);
		// A target on bearing 10 degrees, seen from heading 350, is 20 degrees to one side, and a
		// target straight behind is at ±180.
		Assert.Equal (20, angle (MathF.Sin (10 * MathF.PI / 180), MathF.Cos (10 * MathF.PI / 180), 350), 3);
		Assert.Equal (180, Math.Abs (angle (0, -10, 0)), 3);
		}
	}
