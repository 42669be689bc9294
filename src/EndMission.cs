/*
 * Ends the current mission when the player's helicopter lands inside this trigger. While in-game,
 * and while an attached Clignote is warning (if one is attached), any collider staying inside
 * forces the engine to stop. A layer-8 collider with the helicopter on the ground schedules FIN
 * after WaitTime. FIN calls MissionOK on the "Mission" object's component that matches the current
 * mission type, then ManageMission.WinMission.
 */
using UnityEngine;

public class EndMission : MonoBehaviour {

    /// <summary>
    /// Set when FIN is scheduled and cleared at FIN's end, so a collider staying in the trigger
    /// every physics step schedules it only once.
    /// </summary>
    private bool isFin;
    private ManageMission manageMission;
    private Clignote myWarn;
    private HelicopterController myHeli;
    public float WaitTime=0.8f;

    void Start () {
	    
        isFin = false;
        manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

        // May be null; the warning check is then skipped.
        myWarn =GetComponent<Clignote>();
        myHeli = GameObject.Find("Player").GetComponent<HelicopterController>();
	}

    void OnTriggerStay(Collider check)
    {
        if (Config.Step!=Config.stepInGame){
            return;
        }

        if (myWarn && !myWarn.isWarning){
            return;
        }

        // Forced for any collider before the layer and ground checks, and released only once
        // completion is scheduled.
        myHeli.ForceStopEngine = true;
        if ( check.gameObject.layer ==8 && isFin==false && myHeli.IsOnGround==true)
        {
            isFin = true;

            Invoke ("FIN" , WaitTime);

            if (myWarn) myWarn.setWarning(false);
            myHeli.ForceStopEngine = false;
        }        
    }

    /// <summary>
    /// Same completion as the trigger branch, without checking step, warning, layer, ground or
    /// isFin.
    /// </summary>
    public void sss(){
        isFin = true;
        
        Invoke ("FIN" , WaitTime);
        
        if (myWarn) myWarn.setWarning(false);
        myHeli.ForceStopEngine = false;
    }
    
    private void FIN()
    {
        // If play left the in-game step during WaitTime, nothing is reported and isFin stays true.
        if (Config.Step !=Config.stepInGame){
            return;
        }

        if (Config.currentMISSION.Type==Config.typeParking){
            GameObject.Find("Mission").GetComponent<ParkingMain>().MissionOK();
        }
        else if (Config.currentMISSION.Type==Config.typePedestrian){
            GameObject.Find("Mission").GetComponent<SanglierMain>().MissionOK();
        }
        else if (Config.currentMISSION.Type==Config.typeParcours){
            GameObject.Find("Mission").GetComponent<ParcoursMain>().MissionOK();
        }
        else if (Config.currentMISSION.Type ==Config.typeTutorial){
            GameObject.Find("Mission").GetComponent<CheckMain>().MissionOK(); 
        }
        else if (Config.currentMISSION.Type==Config.typeDodge){
            GameObject.Find("Mission").GetComponent<DodgeMain>().MissionOK();
        }
        else if (Config.currentMISSION.Type==Config.typeRescueHeli){
            GameObject.Find("Mission").GetComponent<RescueHeli>().MissionOK();
        }
        else if (Config.currentMISSION.Type==Config.typeCanadair){
            GameObject.Find("Mission").GetComponent<CanadairMain>().MissionOK();    
        }
        else if (Config.currentMISSION.Type==Config.typeWreck){
            GameObject.Find("Mission").GetComponent<WreckMain>().MissionOK();    
        }
        else if (Config.currentMISSION.Type==Config.typeDockerBoat){
            GameObject.Find("Mission").GetComponent<DockerBoat>().MissionOK();    
        }
        else if (Config.currentMISSION.Type==Config.typeTempest){
            GameObject.Find("Mission").GetComponent<TempestMain>().MissionOK();    
        }
        else if (Config.currentMISSION.Type==Config.typeDemolitionCount){
            GameObject.Find("Mission").GetComponent<DemolitionHeli>().MissionOK();    
        }


        // Called after the type-specific MissionOK, even when no type matched.
        manageMission.WinMission();
        
        isFin = false;

    }

}
