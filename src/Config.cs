/*
 * Holds game-wide settings, counters and flags as public static fields, plus integer code
 * constants for touch phases, game steps, mission steps and mission types. Nothing here has
 * behaviour: any script can read or overwrite any field at any time, and values last until the app
 * reloads. The codes are plain ints, not enums, so the compiler cannot stop a mission type being
 * passed where a step is expected.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;



public static class Config
{
	#region BUG_GUI
	/// <summary>
	/// Off by default; ID, BundleID and GameName are literal strings, so changing the app identity
	/// means editing them here.
	/// </summary>
	public static bool DEBUG = false;
	public static string ID = "copteroffroad";
	public static string BundleID = "com.examplestudio.PoliceHelicopterSimulator";
	
	public static string GameName = "Police Helicopter Simulator";
	#endregion

	//************************************************


	#region GAMEPLAY_VARIABLE
	public static int STARS = 0;
	public static int CAR = 0;

	public static float DistanceKM = 0;
	public static float MaxSpeed = 0;
	public static bool is2map = false;
	public static bool missionTutorial = true;
	

	public static bool missionsInit = false;
	public static bool spawnHangar = false;
	

	/// <summary>
	/// A zero vector and the identity rotation are the starting values until a caller writes real
	/// ones.
	/// </summary>
	public static Vector3 ForcePositionCopter = Vector3.zero;
	public static Quaternion ForceRotationCopter = Quaternion.identity;

	public static bool NOADS = false;
	#endregion
	

	//**********************************************

	#region GAME_OPTION
	public static bool UNLOCKLASTLEVEL = false;
	#endregion

	//**********************************************

	public static int constLowFps1 = 30;
	public static int constLowFps2 = 20;

	public static bool PauseBecauseInterstitial = false;

	//**********************************************

	public static bool isInitialized = false;

	//************************************************

	public static bool showIntro = true;

	/// <summary>
	/// A parameterless Color is (0,0,0,0), black with zero alpha, so drawing with it unset would be
	/// fully transparent.
	/// </summary>
	public static Color COLORCAR = new Color ();

	public static bool comeFromOpengl = false;

	
	//****************************************


	public static int nbMissionMenu = 0;
	public static int nbMissionJouer = 0;
	public static int nbMissionRefuel = 0;


	//***************************************

	public static int SelectPage = 0;
	public static float StoneDistance = 0;
	public static float StoneBillboard = 0;
	public static float ObjectDistance = 0;

	public static bool refreshObjectQuality = false;
	public static float refreshObjectQualityTime = 0;

	public static Toast myToast = null;
	public static GUISkin guiskin;

	
	//***************************************
	
	//Used for missions load	
	public static int nbMission = 0;
	/// <summary>
	/// Both default to 0, which equals stepRotation and mstepNone alike, so an unset value cannot
	/// be told apart from those.
	/// </summary>
	public static int Step;
	public static int LastStep;
	


	
	//Used for resize GUI
	public static bool Tablette = false;
	public static bool MiniTablette = false;
	public static bool Mini = false;
	
	public static float FictifWidth = 800;
	public static float FictifHeight = 480;
	
	
	
	public static float HeightRealRatio = 480;
	public static float WidthRealRatio = 1;
	
	//***************************************
	
	public const int touchNone = 0;
	public const int touchDown = 1;
	public const int touchMove = 2;
	public const int touchUpIn = 3;
	public const int touchUpOut = 4;
	public const int touchUp = 5;
	
	//***************************************

	//Gameplay variables
	public const int stepRotation = 0;
	public const int stepIntroCam = 7;
	public const int stepInGame = 1;
	public const int stepFin = 2;
	public const int stepFinFailed = 6;
	public const int stepPause = 3;
	public const int stepSlowMotion = 4;
	public const int stepInGameButNotReady = 5;
	public const int stepLoadingMission = 8;
	public const int stepWinMission = 9;
	public const int stepRefuel = 10;

	public const int mstepNone = 0;
	public const int mstepLoading = 1;
	public const int mstepInGame = 2;
	public const int mstepEnd = 3;

	
	
	
	/// <summary>
	/// Mission type codes are sparse: 0, 2, 5, 8, 19, 22, then 24 through 44 without gaps. Use them
	/// as keys, not array indexes, since an array sized to 45 would hold mostly unused slots.
	/// </summary>
	public const int typeFreeFlight = 0;
	public const int typeParking = 2;
	public const int typeCheckpoint = 5;
	public const int typeFollowMe = 8;
	public const int typeBirds = 19;	
	public const int typeParcours = 22;
	public const int typeRace = 24;
	public const int typeNoEscape = 25;
	public const int typeDemolition = 26;
	public const int typePedestrian = 27;
	public const int typeSurvive = 28;
	public const int typeDodge = 29;
	public const int typeDemolitionCount = 30;
	public const int typeRescue = 31;
	public const int typeRadar = 32;
	public const int typeTutorial = 33;
	public const int typeRescueHeli = 34;
	public const int typeCanadair= 35;
	public const int typeTruck = 36;
	public const int typeWreck = 37;
	public const int typeTempest = 38;
	public const int typeDockerBoat = 39;
	public const int typeNoEscapeRocket = 40;
	public const int typeNoEscapeMagnet = 41;
	public const int typeSpotlightFind = 42;
	public const int typeEscortShip = 43;
	public const int typeDestroyTarget = 44;

	//Side Missions
	public const int typeSBNone = 0;
	public const int typeSBCanadair = 1;
	
	
	//*************************************
	
	
	//System variables
	
	public static int Pad = 1;
	public static int Quality = 0;
	
	
	/// <summary>
	/// 2π, about 6.2832 radians or one full turn, computed once when the class is first
	/// initialised.
	/// </summary>
	public static float TwoPi = 2 * Mathf.PI;
	
	
	public static float WidthRatio = 1;
	
	public static float HeightRatio = 1;
	
	public static float screenDPI = 1;
	
	
	//****************
	public static bool showGUI = false;
	public static int winNbStar = 0;
	public static float currentScore = 0;
	public static float currentScore2 = 0;
	public static float currentScore3 = 0;
	public static string winScore = string.Empty;
	public static bool LOW_FPS = false;
	public static bool LOWMENU_FPS = false;
	public static bool VERY_LOW_FPS = false;
	public static bool forceLOWFPS = false;
	public static bool leftHand = false;
	public static int PadMode = 0;
	public static bool CloseWhenAwake = false;
	public static int isCockpit = 0;


	/// <summary>
	/// Both start null, so readers must check before use until mission data is assigned.
	/// </summary>
	public static OneMission currentMISSION = null;
	public static List<OneMission> AllMissions = null;


	public static float AudioTime = 0;
	public static int MissionStep = 0;

	public static float SpeedAdjust = 4;

	//Speed for Slow Motion
	public static float slowMotionSpeed = 0.2f;
	public static bool StatOnce = false;


	public static bool muteAll = false;
	public static bool muteMusic = false;
	public static int PubProvider = 0;
	public static int PubHz = 1;
	

	public static int menHangar = 0;
	public static bool toMenu = false;
	public static int completeMap1 = 0;
	public static int completeMap2 = 0;

	/// <summary>
	/// Values run 0 to 5 in the listed order; inserting a member shifts every later value.
	/// </summary>
	public enum PieceEnum
	{
		WheelFront,
		WheelRear,
		AileLeft,
		AileRight,
		FuselageMain,
		FuselageRear

	};
	
	
	
	
	public static float debugint = 1;
	

}
