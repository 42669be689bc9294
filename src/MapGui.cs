/*
 * Draws an IMGUI map in the top-right corner that shows a zoomed window of the map texture centred
 * on the player. It animates into a full map that marks each mission start with its number and
 * star count. Step holds the view state: 0 minimap, 1 growing, 3 full map, 2 shrinking.
 * wholemapShow and wholemapHide start the transitions, Update resizes rectMap during them, and
 * OnGUI draws whichever view Step selects. World positions become map pixels through
 * ProjectionMap, which depends on sizes set in StartMe, so StartMe must run before anything is
 * drawn.
 */
using UnityEngine;

public class MapGui : MonoBehaviour {
	
	public Texture txtMap;
	public Texture txtPlayer;
	public Texture txtLevel;
	public Texture txtStarOn;
	public Texture txtStarOff;
	public float Speed = 10f;
			
	float ZoomMiniMapDIV2;
	public float ZoomMiniMap = 0.3f;
	
	Rect rectMap, rectMiniLevel;
	Rect rectMiniPlayer, rectMiniMap;
	
	float wMiniMap, wWholeMap, wFrom, currentW;
	float wMiniPlayer, wWholePlayer, wWholeLevel, wStar;
	
	Vector2 centerPlayer;
	
	int Step;
	float timeStep;
	float ratioMap2D3D;
	public bool isActive = true;
	
	bool initFont;

	Transform playerPosition;
	StartMission[] allLevelPositions;
	ManageMission manageMission;
	GuiButtonRect myButton;

	public int mapN;
	public GameObject garageButton;
	
	void Start () {
		StartMe ();
		}
	
	/// <summary>
	/// Public so it can be rerun to reset the map; it returns to the minimap state and recomputes
	/// every size from the GuiButtonRect width and the current screen size.
	/// </summary>
	public void StartMe () {
		
		initFont = false;
		isActive = true;
		playerPosition = GameObject.Find ("Player").transform;
		manageMission = GameObject.Find ("Missions").GetComponent<ManageMission> ();
		allLevelPositions = GameObject.Find ("Missions").GetComponentsInChildren<StartMission> ();
		myButton = GetComponent<GuiButtonRect> ();
		
		wMiniMap = myButton.myRect.width;
		// The full map is 3.3 times the minimap but never taller than the screen: with a 200-pixel
		// minimap on a 1080-pixel-high screen it is 660 pixels.
		wWholeMap = Mathf.Min (Screen.height, wMiniMap * 3.3f);
		wMiniPlayer = wMiniMap * 0.1f;
		wWholePlayer = wWholeMap * 0.05f;
		wWholeLevel = wWholeMap * 0.05f;
		wStar = wWholeLevel * 0.6f;
		
		// With a 660-pixel map the ratio is 0.22, so world coordinates from -1500 to 1500 land on
		// 0 to 660 pixels through ProjectionMap.
		ratioMap2D3D = wWholeMap / 3000.0f; // the map is 3000x3000 units in Unity3D
		ZoomMiniMapDIV2 = ZoomMiniMap / 2f;
		
		currentW = wMiniMap;
		Step = 0;

		rectMap = new Rect (Screen.width-wMiniMap, 0, wMiniMap, wMiniMap);
		rectMiniPlayer = new Rect (rectMap.x + rectMap.width/2f - wMiniPlayer/2f, rectMap.y + rectMap.height/2f - wMiniPlayer/2f, wMiniPlayer, wMiniPlayer);
		centerPlayer = new Vector2 (rectMiniPlayer.x + wMiniPlayer/2f, rectMiniPlayer.y + wMiniPlayer/2f);
		// A texture-coordinate window in 0..1 units: a ZoomMiniMap of 0.3 shows 30% of the map
		// texture on each axis.
		rectMiniMap = new Rect (0, 0, ZoomMiniMap, ZoomMiniMap);
		}
	
	void Update () {
		
		if (Step==1) {
			// timeStep reaches 1 after 1/Speed seconds, so with Speed 10 the resize takes a tenth
			// of a second.
			timeStep += Time.deltaTime * Speed;
			if (timeStep<1.0f) {
				// Lerping from wFrom, the width when the transition began, lets a show or hide
				// reverse a half-finished animation without a jump.
				currentW = Mathf.Lerp (wFrom, wWholeMap, timeStep);
				}
			else {
				currentW = wWholeMap;
				Step = 3;
				}
			rectMap = new Rect (Screen.width-currentW, 0, currentW, currentW);
			}
		else
		if (Step==2) {
			timeStep += Time.deltaTime * Speed;
			if (timeStep<1.0f) {
				currentW = Mathf.Lerp (wFrom, wMiniMap, timeStep);
				}
			else {
				currentW = wMiniMap;
				Step = 0;
				}
			rectMap = new Rect (Screen.width-currentW, 0, currentW, currentW);
			}
		}
	
	public void wholemapShow() {
		// Ignored while isActive is false; otherwise it hides the garage button and starts growing
		// from the current width.
		if (!isActive) { return; }
		ADManager.Instance.ShowYS ();
		garageButton.SetActive (false);
		Step = 1;
		wFrom = currentW;
		timeStep = 0f;
		GetComponent<AudioSource>().Play ();
		}
	
	public void wholemapHide() {
		if (!isActive) { return; }
		garageButton.SetActive (true);
		Step = 2;
		wFrom = currentW;
		timeStep = 0f;
		GetComponent<AudioSource>().Play ();
		}

	void OnGUI() {
		if (!isActive) { return; }
		GUI.depth = 2;
		GUI.skin = Config.guiskin;
		
		// The shared GameLabelMission style is resized only once, on the first drawn frame, to 10
		// × Config.WidthRatio rounded.
		if (!initFont) {
			initFont = true;
			GUI.skin.GetStyle ("GameLabelMission").fontSize = Mathf.RoundToInt (10f*Config.WidthRatio);
		}
		
		if (Step == 0 || Step == 2) {
			// Dividing ProjectionMap by wWholeMap turns the player's world position into 0..1
			// texture space, and subtracting half the zoom centres the window on the player. z is
			// used unflipped here because texture coordinates grow upward, while the full map
			// below negates z because GUI y grows downward.
			rectMiniMap.x = ProjectionMap (playerPosition.position.x)/wWholeMap - ZoomMiniMapDIV2;
			rectMiniMap.y = ProjectionMap (playerPosition.position.z)/wWholeMap - ZoomMiniMapDIV2;
			
			GUI.DrawTextureWithTexCoords (rectMap, txtMap, rectMiniMap, true);
			// RotateAroundPivot affects everything drawn after it, so the player icon is drawn
			// last, turned by the player's heading around the minimap centre.
			GUIUtility.RotateAroundPivot(playerPosition.eulerAngles.y, centerPlayer);
			GUI.DrawTexture (rectMiniPlayer, txtPlayer);
			}
		else if (Step == 3 || Step == 1) {
			GUI.DrawTexture (rectMap, txtMap);
			
			// Mission icons appear only once the grow animation has finished (Step 3), not while
			// it runs.
			if(Step == 3) {
				Rect rectWholeLevel = new Rect (0, 0, wWholeLevel, wWholeLevel);
				foreach (StartMission item in allLevelPositions) {
					rectWholeLevel.x = rectMap.x + ProjectionMap (item.transform.position.x) - wWholeLevel / 2;
					rectWholeLevel.y = rectMap.y + ProjectionMap (-item.transform.position.z) - wWholeLevel / 2;
					
					if(mapN==1) {
						// On map 1, the icons for IDs 18 and 11 are shifted by 30% of the icon
						// size away from their projected spot.
						if(item.ID==18) { rectWholeLevel.y+= rectWholeLevel.height * 0.3f; } else
						if(item.ID==11) { rectWholeLevel.x+= rectWholeLevel.width * 0.3f; rectWholeLevel.y-= rectWholeLevel.height * 0.3f; }
					}
					
					GUI.DrawTexture (rectWholeLevel, txtLevel);
					GUI.Label (new Rect (rectWholeLevel.x, rectWholeLevel.y+rectWholeLevel.height*0.1f, rectWholeLevel.width, wStar), FPLocalization.Instance.NumberToLocalizedString (item.nbMission.ToString ()), "GameLabelMission");
					
					int thisStar = GarnonoUtils.MissionGetPosFromId (item.ID);
					
					// On map 2, mission ID 21 reads its stars from the slot of mission 1.
					if(mapN==2 && item.ID==21) { thisStar = GarnonoUtils.MissionGetPosFromId (1); }
					
					Rect rectWholeStar = new Rect (0, 0, wStar, wStar);
					rectWholeStar.y = rectWholeLevel.y + rectWholeLevel.height * 0.6f;
					rectWholeStar.x = rectWholeLevel.x + rectWholeLevel.width / 2 - wStar * 1.5f;
					
					// Stars light for counts above 0, 1 and 2 in the left, right and middle slots,
					// drawn in that order: a count of 2 lights the left and middle stars. The
					// three slots sit side by side, starting 1.5 star widths left of the icon
					// centre.
					if (manageMission.tabStar [thisStar] > 0) { GUI.DrawTexture (rectWholeStar, txtStarOn); }
					else { GUI.DrawTexture (rectWholeStar, txtStarOff); }
					rectWholeStar.x = rectWholeLevel.x + rectWholeLevel.width / 2 + wStar * 0.5f;
					if (manageMission.tabStar [thisStar] > 2) { GUI.DrawTexture (rectWholeStar, txtStarOn);	}
					else { GUI.DrawTexture (rectWholeStar, txtStarOff); }
					rectWholeStar.x = rectWholeLevel.x + rectWholeLevel.width / 2 - wStar / 2;
					if (manageMission.tabStar [thisStar] > 1) { GUI.DrawTexture (rectWholeStar, txtStarOn); }
					else { GUI.DrawTexture (rectWholeStar, txtStarOff); }
					}
				
				// The player marker uses the same projection as the mission icons, offset by
				// rectMap's corner, and is rotated by the player's heading around its own centre.
				Rect rectWholePos = new Rect (rectMap.x + ProjectionMap (playerPosition.position.x) - wWholePlayer / 2, rectMap.y + ProjectionMap (-playerPosition.position.z) - wWholePlayer / 2, wWholePlayer, wWholePlayer);
				GUIUtility.RotateAroundPivot(playerPosition.eulerAngles.y, new Vector2(rectWholePos.x+wWholePlayer/2, rectWholePos.y+wWholePlayer/2));
				GUI.DrawTexture (rectWholePos, txtPlayer);
				}
			}
		}

	/// <summary>
	/// Maps a world coordinate to full-map pixels with world 0 at the map centre: ProjectionMap(0)
	/// is wWholeMap / 2.
	/// </summary>
	float ProjectionMap(float v) {
		return v * ratioMap2D3D + wWholeMap / 2;
		}
	
	}
