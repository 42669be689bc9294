/*
 * Draws the in-game heads-up text with immediate-mode GUI and runs a typewriter-style instruction
 * panel on a UI canvas. Other scripts push text through the ecrire* and Instruction* methods,
 * which only set fields and flags. Update counts down the intro timer, computes the bearing from
 * the player to the radar target, and advances the typewriter. OnGUI reads that state on each GUI
 * pass: it draws one of the pause, intro or mission labels and returns, or else it draws the
 * warning line, the top-right label with its rotating arrow, and a score panel for the current
 * mission. Awake must run first, because it looks up the player and hides the instruction canvas.
 */
using UnityEngine;
using UnityEngine.UI;


public class Write : MonoBehaviour {

	private int sizeTitre ;
	private string msgTopLeft;
	private string msgIntro;
	private string msgMission;

	/// <summary>
	/// Set by ecrireTopLeft from a code where 0 is white, 1 is red and 2 is green; any other code
	/// keeps the previous colour.
	/// </summary>
	private Color colorTopLeft;
	private bool isPause;

	private Rect labelRectTopLeft;
	private Rect labelRectIntro;
	private Rect labelRectMission;
	private Rect labelRectPause;
	/// <summary>
	/// Recomputed on every pass that draws the score panel, so values written here from outside are
	/// overwritten.
	/// </summary>
	public Rect labelRectLeft;
	private Rect radarRectTopLeft;


	/// <summary>
	/// When true, ecrireMission adds failedExplication on a new line under the mission text.
	/// </summary>
	public bool hasFailedExplication = false;
	public string failedExplication=string.Empty;


	/// <summary>
	/// Each init flag set to false makes OnGUI measure its label again on the next pass. All
	/// top-right labels share the "GameLabelTopLeft" style, and each one overwrites its font size
	/// and colour.
	/// </summary>
	private bool labelTopLeft =false;
	private bool initLabelTopLeft =false;
	private bool initLabelLeft =false;
	private bool initPause=false;

	/// <summary>
	/// The intro label shows only while deltaIntro is above zero, even if this flag stays true.
	/// </summary>
	private bool labelIntro =false;
	private bool initLabelIntro =false;
	private bool labelMission =false;
	private bool initLabelMission =false;
	private Color colorMission;
	private Color colorRouge;
	private Color colorVert;
	private Texture RadarTexture;
	private bool hasRadar=false;
	/// <summary>
	/// Half the radar square, added to the rectangle's corner to get the pivot the arrow turns
	/// around.
	/// </summary>
	private Vector2 radarCenter;
	/// <summary>
	/// Set by changeBeacon, or by ecrireTopLeft when an object named "Beacon" exists.
	/// </summary>
	private Transform radarTarget;
	private Transform radarFrom;
	/// <summary>
	/// Its angleXZ is read in two places: Update uses it for the wrong-way check and OnGUI uses it
	/// to rotate the arrow.
	/// </summary>
	private Param2Point myParam2Point;

	/// <summary>
	/// Seconds left to show the intro text; Update lowers it and stops it at zero.
	/// </summary>
	private float deltaIntro;
	/// <summary>
	/// Set by changeTextFin; it switches the FollowMe and EscortShip panels to a single final
	/// maximum-distance line.
	/// </summary>
	private bool isFin=false;

	private bool labelLimit =false;


	/// <summary>
	/// radarAlert arms the wrong-way check, beginCountAlert holds the seconds spent facing away,
	/// and activeAlert says whether the warning is shown.
	/// </summary>
	private bool radarAlert;
	private float beginCountAlert;
	private bool activeAlert;

	void Awake() {
		colorRouge=new Color(0.88f,0f,0f);
		colorVert=new Color(0f,0.88f,0f);
		hasFailedExplication=false;
		RadarTexture=(Texture2D)Resources.Load("img/a1n2");





		labelRectTopLeft=new Rect(0,0,0,0);	
		labelRectIntro=new Rect(0,0,0,0);	
		labelRectMission=new Rect(0,0,0,0);		
		labelRectPause=new Rect(0,0,0,0);		
		labelRectLeft=new Rect(0,0,0,0);
		// The radar is a square scaled to screen width; with a WidthRatio of 2 it is 108 px wide,
		// its pivot is at (54, 54) and it starts 4 px from the top.
		float taille=54*Config.WidthRatio;
		radarRectTopLeft=new Rect(0,2*Config.WidthRatio,taille,taille);	
		radarCenter=new Vector2(taille/2,taille/2);
		// An object named "Player" must exist when Awake runs, because .transform is read straight
		// from the Find result.
		radarFrom=GameObject.Find("Player").transform;
		myParam2Point=new Param2Point();


		isFin=false;
		colorTopLeft=Color.white;
		isPause=false;

		// InstructionCanvas must be assigned in the inspector before Awake runs.
		isInstruction=false;
		InstructionCanvas.SetActive(false);
	}
	public void changeTextFin(){
		isFin=true;
	}


	public void changeBeacon(Transform t) {
		radarTarget=t;
	}


	/// <summary>
	/// Clears the init flags of the mission and top-right labels so they are measured again,
	/// because the pause label changed the shared style.
	/// </summary>
	public void clearPause(){
		isPause=false;
		initLabelMission=false;
		initLabelTopLeft=false;
	}
	/// <summary>
	/// Resetting initPause makes the pause label measure its text again on the next pass.
	/// </summary>
	public void ecrirePause(){
		isPause=true;
		initPause=false;
	}


	/// <summary>
	/// Shows the top-right message. With radar set, an arrow beside the message points toward the
	/// target.
	/// </summary>
	public void ecrireTopLeft(string msg,int color,bool radar){

		hasRadar=radar;


		radarAlert=false;
		// The race is the only mission type that arms the wrong-way warning.
		if (Config.currentMISSION.Type==Config.typeRace){
			radarAlert=true;
		}


		// If no "Beacon" exists, the previous target is kept, including one set by changeBeacon.
		if (GameObject.Find("Beacon")){
			radarTarget=GameObject.Find("Beacon").transform;
		}
		msgTopLeft=msg;



		if (color==0) {
			colorTopLeft=Color.white;
		} else if (color==1){
			colorTopLeft=colorRouge;
		} else if (color==2){
			colorTopLeft=colorVert;
		}
		labelTopLeft=true;
		initLabelTopLeft=false;
	}

	/// <summary>
	/// Hides every label, stops the warning countdown and ends the instruction panel. isPause and
	/// hasRadar are left as they are.
	/// </summary>
	public void Clear(){
		labelTopLeft=false;
		labelIntro=false;
		labelMission=false;
		labelLimit=false;
		deltaIntro=0;
		// labelLimit is already false at this point; the call also empties msgLimit.
		ecrireLimit(false,string.Empty);
		radarAlert=false;
		activeAlert=false;
		beginCountAlert=0;
		InstructionEnd();
		isFin=false;

	}
	
	// Update is called once per frame
	void Update () {
		if (deltaIntro>0){
			deltaIntro-=Time.deltaTime;
			if (deltaIntro<=0){
				deltaIntro=0;
			}
		}


		// The bearing is computed only while the radar is on and has a target, so the arrow and
		// the alert keep the last angle otherwise.
		if (hasRadar && radarTarget!=null ){
			myParam2Point.calculParam(radarFrom.position,radarTarget.position,radarFrom.eulerAngles.y);


			if ( radarAlert==true && Config.Step==Config.stepInGame){
				// The warning comes on after more than 2 s in total of facing away by more than 90
				// degrees. Facing forward drains the count 1.5 times as fast: a count of 2.1 drops
				// to zero in 1.4 s, and only then does the warning go off. At exactly 90 degrees
				// the count does not change.
				if ( Mathf.Abs(myParam2Point.angleXZ) > 90 && !activeAlert){
					beginCountAlert += Time.deltaTime;
					if (beginCountAlert>2){
						activeAlert=true;
					}

				} else if ( Mathf.Abs(myParam2Point.angleXZ) < 90 && beginCountAlert>0){
					beginCountAlert -= Time.deltaTime*1.5f;
					if (beginCountAlert<=0){
						activeAlert=false;
					}
				}
				// This call runs on every frame while the check is armed, so it replaces any other
				// warning text and turns the line on or off to match activeAlert.
				ecrireLimit(activeAlert, "!! " + FPLocalization.Instance.GetTS("wrong_way") +" !!") ;
			}
		}


		if (isInstruction){
			InstructionTypeWriter();
		}
		
	}   
	

	void OnGUI ()
	{
		// The skin is assigned again on each pass; the style changes below act on that shared
		// skin.
		GUI.skin = Config.guiskin;
		GUI.depth=1;




		// The pause label takes priority over every other label. It adds the mission number when a
		// mission step is active.
		if (isPause){ 
			string stext = "暂停";  
			if (Config.MissionStep!=Config.mstepNone){
				stext="暂停：任务 "+Config.nbMission.ToString();
			}

			if (!initPause){
				initPause=true;			
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white;
				Vector2 size=GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(stext));
				// The width is the text plus 10*WidthRatio of padding. 8/2 is integer division, so
				// 4*WidthRatio is added to the height. With a ratio of 1.5 and text measuring
				// 200x30, the rectangle is 215x36 and is placed so it ends at the right edge of
				// the screen.
				float labelWidth = size.x+Mathf.RoundToInt(10*Config.WidthRatio)  ;
				float labelHeight  = size.y+8/2*Config.WidthRatio; 

				labelRectPause.x = Screen.width-labelWidth;
				labelRectPause.y = 12*Config.HeightRatio ;
				labelRectPause.width = labelWidth;
				labelRectPause.height = labelHeight;
			} 
			GUI.Label(labelRectPause, stext, "GameLabelTopLeft");
			return;
		}


		// The intro label hides the mission and top-right labels until its timer runs out.
		if (labelIntro && deltaIntro>0) {	

			if (!initLabelIntro){
				initLabelIntro=true;
				// The intro overwrites the shared style, so the labels it hides re-measure after it.
				initLabelMission=false;
				initLabelTopLeft=false;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white;
				Vector2 size=GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgIntro));
				float labelWidth = size.x+Mathf.RoundToInt(10*Config.WidthRatio)  ;
				float labelHeight  = size.y+8/2*Config.WidthRatio; 

				labelRectIntro.x = Screen.width-labelWidth;
				labelRectIntro.y =12*Config.HeightRatio ;
				labelRectIntro.width = labelWidth;
				labelRectIntro.height = labelHeight;
			} 
			GUI.Label(labelRectIntro, msgIntro, "GameLabelTopLeft");
			return;
		}

		// The mission label stays up until Clear, and everything below it is hidden until then.
		if (labelMission) {	

			if (!initLabelMission){
				initLabelMission=true;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(30*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorMission;
				Vector2 size=GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgMission));
				float labelWidth = size.x+Mathf.RoundToInt(10*Config.WidthRatio)  ;
				float labelHeight  = size.y+8/2*Config.WidthRatio; 

				labelRectMission.x = Screen.width-labelWidth;
				labelRectMission.y =12*Config.HeightRatio ;
				labelRectMission.width = labelWidth;
				labelRectMission.height = labelHeight;
			} 
			GUI.Label(labelRectMission, msgMission, "GameLabelTopLeft");
			return;
		}
		// The warning spans the full screen width at 15% of the screen height. It is drawn before
		// the instruction check, so it also shows while instructions are on screen.
		if (labelLimit){
			GUI.skin.GetStyle("GameLabelLimit").fontSize = Mathf.RoundToInt(32*Config.WidthRatio);
			GUI.Label(new Rect(0,Screen.height*0.15f,Screen.width,50*Config.WidthRatio), msgLimit, "GameLabelLimit");	
		}	

		// While instructions are shown, the top-right label and the score panel are hidden.
		if (isInstruction){
			return;
		}

		if (Config.showGUI){
			if (labelTopLeft){
				if (!initLabelTopLeft){
					initLabelTopLeft=true;
					GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(19*Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
					GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorTopLeft;
					Vector2 size=GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgTopLeft));
					float labelWidth = size.x+Mathf.RoundToInt(10*Config.WidthRatio)  ;
					float labelHeight  = size.y+8/2*Config.WidthRatio; 
					labelRectTopLeft.x=Screen.width-labelWidth;
					labelRectTopLeft.y=12*Config.HeightRatio ;
					labelRectTopLeft.width=labelWidth;
					labelRectTopLeft.height=labelHeight;
				
					// The radar is placed to the left of the label and covers 10% of its own width
					// of the label.
					if (hasRadar){
						radarRectTopLeft.x=labelRectTopLeft.x-radarRectTopLeft.width*0.9f;
					}
				} 
				
				GUI.Label(labelRectTopLeft, msgTopLeft, "GameLabelTopLeft");
				if (hasRadar && !(radarTarget==null)){ 
					var matrix = GUI.matrix;
					// RotateAroundPivot turns GUI.matrix by angleXZ degrees around the radar
					// centre. The saved matrix is put back afterwards so that later labels are
					// drawn unrotated.
					GUIUtility.RotateAroundPivot(myParam2Point.angleXZ,new Vector2(radarRectTopLeft.x+radarCenter.x,radarRectTopLeft.y+radarCenter.y));
					GUI.DrawTexture(radarRectTopLeft,RadarTexture);
					GUI.matrix = matrix;
				}
			}
			
			// The score panel shows only while a mission is in game.
			if (Config.MissionStep!=Config.mstepInGame) return;
			// The two score styles are configured once per component, because nothing here sets
			// initLabelLeft back to false.
			if (!initLabelLeft){
				initLabelLeft=true;
				GUI.skin.GetStyle("GameLabelLeft").fontSize = Mathf.RoundToInt(15*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelLeft").normal.textColor = Color.white;
				GUI.skin.GetStyle("GameLabelLeft2").fontSize = Mathf.RoundToInt(13*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelLeft2").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelLeft2").normal.textColor = Color.white;
			} 
		
			// Mission types with no case below leave texte empty, and an empty texte draws no
			// panel.
			string texte=string.Empty;
			string texte2=string.Empty;
			Color couleur1 = Color.white;
			Color couleur2 = Color.white;
		
			switch(Config.currentMISSION.Type){
			   case Config.typeParking:
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()) + FPLocalization.Instance.NumberToLocalizedString(" / 2");
				break;
			
			   case Config.typeCheckpoint:
				texte="时间"+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString()) + " "+"秒";
				// opt1 chooses which condition line is shown. A non-zero currentScore turns that
				// line red.
				if (Config.currentMISSION.opt1==0){
					if (Config.currentScore!=0){
						couleur2=colorRouge;
						texte2=FPLocalization.Instance.GetTS("touched_ring")+" : "+FPLocalization.Instance.GetTS("yes");
					} else{
						texte2=FPLocalization.Instance.GetTS("touched_ring")+" : "+FPLocalization.Instance.GetTS("no");
					}
				} else if (Config.currentMISSION.opt1==1){
					if (Config.currentScore!=0){
						couleur2=colorRouge;
						texte2="触摸覆盖 : "+"是";
					} else{
						texte2="触摸覆盖 : "+"否";
					}
				} else if (Config.currentMISSION.opt1==2){
					if (Config.currentScore!=0){
						couleur2=colorRouge;
						texte2="触边 : "+"是";
					} else{
						texte2="触边 : "+"否";
					}
				}
			   	break;
			   case Config.typeFollowMe:
				// While currentScore is -1 and the mission has not ended, dashes are shown.
				// Otherwise winScore must parse as a number. Example: with opt1 = 10 and opt2 =
				// 20, "15" is orange, "25" is red and "8" stays white.
				if (!isFin  && Config.currentScore!=-1){
					float tailleBand=float.Parse(Config.winScore);
					if (tailleBand >= Config.currentMISSION.opt2){
						couleur1=new Color(0.9f , 0.18f , 0.18f );
					} else if (tailleBand >=	 Config.currentMISSION.opt1){
						couleur1=new Color(0.9f , 0.46f , 0.17f );
					}
					texte=FPLocalization.Instance.GetTS("distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString())+" "+FPLocalization.Instance.GetTS("m");
					texte2=FPLocalization.Instance.GetTS("max_distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString("F1"))+" "+FPLocalization.Instance.GetTS("m");
				} else if (isFin ){
					couleur1=Color.white;
					texte=FPLocalization.Instance.GetTS("max_distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString())+" "+FPLocalization.Instance.GetTS("m");
				} else {
					texte=FPLocalization.Instance.GetTS("distance")+" : -- "+FPLocalization.Instance.GetTS("m");
					texte2=FPLocalization.Instance.GetTS("max_distance")+" : -- "+FPLocalization.Instance.GetTS("m");
				}
				break;			   
			   case Config.typeBirds:
				// The distance line appears only when currentScore2 is positive.
				if (Config.currentScore2>0){
					texte2="距离"+" : "+Config.currentScore2.ToString("F1");
				} 
				if (Config.currentMISSION.opt1==1){
					texte="狼伤"+" : "+Config.currentScore;
				} else {
					texte="羊受伤了"+" : "+Config.currentScore;
				}	
				break;			   
			   case Config.typeParcours:
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()) + FPLocalization.Instance.NumberToLocalizedString(" / 2");
				break;
			   case Config.typeRace:				
				// currentScore2 is floored to a whole number before it is turned into a position.
				texte="位置"+" : "+GarnonoUtils.NbToPos(Mathf.FloorToInt(Config.currentScore2) );
				break;
			   
			   case Config.typeNoEscape: 
				texte=FPLocalization.Instance.GetTS("gangsters_crashed")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()+ " / 3");
				break;
			   case Config.typePedestrian: 
				texte="时间限制"+" : "+Config.winScore+" "+ "秒";
				texte2="放倒动物"+" : "+Config.currentScore;
				break;
			   case Config.typeDodge :					
				texte="撞车" +" : " + Config.currentScore.ToString();
				break;
			   case Config.typeDemolitionCount:					
				texte=FPLocalization.Instance.GetTS("explode_things")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()+ " / 9");
				break;
			   case Config.typeRescue:				
				texte="时间限制" + " : " + FPLocalization.Instance.NumberToLocalizedString(Config.winScore )+ " " + FPLocalization.Instance.GetTS("sec");
				texte2="车祸"+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString())+" "+FPLocalization.Instance.GetTS("m");
				break;	
				
			   case Config.typeRadar :
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString())+ FPLocalization.Instance.NumberToLocalizedString(" / 2");
				texte2=FPLocalization.Instance.GetTS("target_capture")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore2.ToString()) + "%";
				break;						
			   
			   case Config.typeTutorial :
  				if (Config.currentScore3==1){		   
					texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()) + FPLocalization.Instance.NumberToLocalizedString(" / 2");
				}
				break;
			   
			   case Config.typeCanadair :
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()+ " / 2");
				if (Config.currentScore2!=0 ){
					couleur2=colorVert;
					texte2=FPLocalization.Instance.GetTS("above_fire")+" : "+FPLocalization.Instance.GetTS("yes");				} 
				
				else{
					couleur2=Color.white;
					texte2=FPLocalization.Instance.GetTS("above_fire")+" : "+FPLocalization.Instance.GetTS("no");
				}


				break;
			   case Config.typeTruck :
				texte=FPLocalization.Instance.GetTS("time")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString()) + " "+FPLocalization.Instance.GetTS("sec");
				if (Config.currentScore2!=0 ){
					couleur2=colorVert;
					texte2=FPLocalization.Instance.GetTS("backwards")+" : "+FPLocalization.Instance.GetTS("yes");
				} else{
					couleur2=Color.white;
					texte2=FPLocalization.Instance.GetTS("backwards")+" : "+FPLocalization.Instance.GetTS("no");
				}

				break;
			   
			   case Config.typeWreck:
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()) + FPLocalization.Instance.NumberToLocalizedString(" / 2");
				break;	
			   case Config.typeRescueHeli :
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()+ " / 2");
				break;	
			   case Config.typeTempest :
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()+ " / 2");
				break;
			   case Config.typeDockerBoat:
				texte=FPLocalization.Instance.GetTS("stars_collected")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString()) + FPLocalization.Instance.NumberToLocalizedString(" / 1");
				if (Config.currentScore3==0 ){
					couleur2=Color.white;
					texte2=FPLocalization.Instance.GetTS("correct_side_up")+" : "+FPLocalization.Instance.GetTS("yes");				} 
				
				else{
					couleur2=colorRouge;
					texte2=FPLocalization.Instance.GetTS("correct_side_up")+" : "+FPLocalization.Instance.GetTS("no") ;
				}
				break;
			   
			   case Config.typeNoEscapeMagnet :	
				texte="时间" + " : " + Config.winScore + " " + "秒";
				// Mission Id 7 reads capture progress from RadarMission; any other id reads it
				// from ChaseMission. Green means a chase is in progress.
				if (Config.currentMISSION.Id != 7){
					texte2="目标捕获： "+ChaseMission.chasingProgress.ToString("f0")+" %";
					if (ChaseMission.isCHASING) {
						couleur2=Color.green;
					} else {
						couleur2=Color.white;
					}
				} else {
					texte2="目标捕获："+RadarMission.chasingProgress.ToString("f0")+" %";

					if (RadarMission.isCHASING) {
						couleur2=Color.green;
					} else {
						couleur2=Color.white;
					}
				}
				break;
			   case Config.typeSpotlightFind :
				texte=FPLocalization.Instance.GetTS("target_capture")+": "+FPLocalization.Instance.NumberToLocalizedString(ChaseMission1.chasingProgress.ToString("f0")) + "%";
				texte2=FPLocalization.Instance.GetTS("time")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString()) + " "+FPLocalization.Instance.GetTS("sec");

				if (ChaseMission1.isCHASING) {
					couleur1=Color.green;
				} else {
					couleur1=Color.white;
				}
				break;
			   case Config.typeEscortShip :	
				if (!isFin  && Config.currentScore!=-1){
					float tailleBand=float.Parse(Config.winScore);
					if (tailleBand >= Config.currentMISSION.opt2){
						couleur1=new Color(0.9f , 0.18f , 0.18f );
					} else if (tailleBand >= Config.currentMISSION.opt1){
						couleur1=new Color(0.9f , 0.46f , 0.17f );
					}
					texte=FPLocalization.Instance.GetTS("distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString())+" "+FPLocalization.Instance.GetTS("m");
					texte2=FPLocalization.Instance.GetTS("max_distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.currentScore.ToString("F1"))+" "+FPLocalization.Instance.GetTS("m");
				} else if (isFin ){
					couleur1=Color.white;
					texte=FPLocalization.Instance.GetTS("max_distance")+" : "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore.ToString())+" "+FPLocalization.Instance.GetTS("m");
				} else {
					texte=FPLocalization.Instance.GetTS("distance")+" : -- "+FPLocalization.Instance.GetTS("m");
					texte2=FPLocalization.Instance.GetTS("max_distance")+" : -- "+FPLocalization.Instance.GetTS("m");
				}
				break;
			   case Config.typeNoEscapeRocket :
				texte=FPLocalization.Instance.GetTS("time")+": "+FPLocalization.Instance.NumberToLocalizedString(Config.winScore) + " "+ FPLocalization.Instance.GetTS("sec");
				texte2=FPLocalization.Instance.GetTS("tank_health")+FPLocalization.Instance.NumberToLocalizedString(NoEscapeRocket.healthPunzer.ToString("f0"))+" %" ;
				break;
			}
			// The panel is as wide as the wider of its two lines, and both lines use that width.
			if (texte.Length>0)	{	
				Vector2 size=new Vector2();
				if (texte2.Length>0)	{	
					Vector2 size1=GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(texte));
					Vector2 size2=GUI.skin.GetStyle("GameLabelLeft2").CalcSize(new GUIContent(texte2));
					if (size1.x<size2.x){
						size=size2;
					} else{
						size=size1;
					}
				} else{
					size=GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(texte));
				}
				float labelWidth = size.x+Mathf.RoundToInt(10*Config.WidthRatio)  ;
				// WidthRatio is a float, so this adds 6*WidthRatio to the height of the measured
				// line.
				float labelHeight  = size.y+12*Config.WidthRatio/2; 

				labelRectLeft.x=Screen.width-labelWidth;
				// The panel sits 6*HeightRatio below the last measured top-right rectangle, even
				// on passes where that label is not drawn.
				labelRectLeft.y=6*Config.HeightRatio+ labelRectTopLeft.y+labelRectTopLeft.height ;
				labelRectLeft.width=labelWidth;
				labelRectLeft.height=labelHeight;
				GUI.color=couleur1;
				GUI.Label(labelRectLeft, texte, "GameLabelLeft");
				if (texte2.Length>0)	{
					
					// The second line moves down by one line height plus 1*WidthRatio and keeps
					// the first line's width.
					labelRectLeft.y =labelRectLeft.y	+ (labelRectLeft.height +	1* Config.WidthRatio)  ;
					GUI.color=	couleur2;
					GUI.Label(labelRectLeft, texte2, "GameLabelLeft2");
				}
			}

		}
	}
	/// <summary>
	/// Shows msg for time seconds. A time of zero or less leaves the intro hidden.
	/// </summary>
	public void ecrireIntro(string msg,float time){
		deltaIntro=time;
		labelIntro=true;
		initLabelIntro=false;
		msgIntro=msg;

	}
	public void ecrireLimit(bool write,string msg){
		msgLimit=msg;
		labelLimit=write;
		
	}
	/// <summary>
	/// Ends any instruction panel first, because an active instruction would hide the mission
	/// panel. Any colour code other than 0 gives red.
	/// </summary>
	public void ecrireMission(string msg,int color){	
		InstructionEnd();
		
		if (color==0) {
			colorMission=Color.white;
		} else {
			colorMission=colorRouge;
		} 
		labelMission=true;
		initLabelMission=false;
		msgMission=msg;
		if (hasFailedExplication){
			msgMission=msgMission+"\n"+failedExplication;
		}
	}

	public bool isInstruction;
	public AudioSource audioTypeWriter;
	public GameObject InstructionCanvas;
	public Text InstructionText;
	private string msgInstruction;
	private int countLettreInstruction;
	private float countTotalInstruction;
	private float countDelayInstruction;
	private float countTimeInstruction;
	private float delayInstruction;
	private string msgLimit;
	/// <summary>
	/// This sets isInstruction, which hides the HUD, but it does not show the canvas. With an empty
	/// message the typewriter returns at once.
	/// </summary>
	public void InstructionBegin(){
		isInstruction=true;
		msgInstruction=string.Empty;
	}
	/// <summary>
	/// A time of 0 means no timeout in practice, because the limit becomes 99999 s. delay is the
	/// number of seconds before the first letter appears.
	/// </summary>
	public void InstructionMsg(string msg, float time , float delay){
		isInstruction=true;
		countLettreInstruction=0;
		countTimeInstruction=0;
		countDelayInstruction =0 ;
		delayInstruction=delay;
		if (time==0){
			countTotalInstruction=99999;
		} else {
			countTotalInstruction=time;
		}
		msgInstruction=msg;
		InstructionText.text=string.Empty;
		InstructionCanvas.SetActive(true);
	}
	public void InstructionEnd(){
		isInstruction=false;
		InstructionCanvas.SetActive(false);
	}

	/// <summary>
	/// Example: with delay 1 and time 5, nothing appears for the first second. After that one more
	/// letter is revealed for each 0.06 s that passes, and the panel closes once more than 5 s have
	/// gone by since the call.
	/// </summary>
	private void InstructionTypeWriter(){
		if (msgInstruction.Length==0){
			return;
		}
		if (countDelayInstruction<countTotalInstruction){
			countDelayInstruction+=Time.deltaTime;
			if (countDelayInstruction<delayInstruction){
				return;
			} else if (countDelayInstruction>countTotalInstruction){
				InstructionEnd();
				return;
			}
		}
		// Using <= shows the whole text once. After that the count passes the length and the
		// typing sound stops.
		if (countLettreInstruction<=msgInstruction.Length){
			countTimeInstruction+=Time.deltaTime;
			InstructionText.text=msgInstruction.Substring(0,countLettreInstruction);
			if (countTimeInstruction>0.06f){
				countTimeInstruction-=0.06f;
				countLettreInstruction++;
				if (!audioTypeWriter.isPlaying){
					audioTypeWriter.Play();
				}
			}
		} else {
			if (audioTypeWriter.isPlaying){
				audioTypeWriter.Stop();
			}
		}
	}


}
