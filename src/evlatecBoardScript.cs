/*
 * Grows a board's x and y scale frame by frame toward a target set by setScale(). setScale() takes
 * that target from the current level's reduction factor in the machine object's smashTargetScript.
 */
using UnityEngine;

public class evlatecBoardScript : MonoBehaviour													//Changing evlatec board scale
{

    bool scaleflag;
    bool alfaflag;

    Transform mytransform;

    public float scalefact; //scalefactor
    public float xScaleInitial;
    public float targetAlpha;   //targetAlphavalue
    public float changeSpeed;
    smashTargetScript smashTargetScrVar;
    public float scalefactor;

    GameObject machine;

    // Use this for initialization
    void Start () {

        //Initializing variables
        mytransform = transform;
        machine = gameManager.instance.getmachineObj();
        smashTargetScrVar = machine.GetComponent("smashTargetScript") as smashTargetScript;

    }

    // Update is called once per frame

    void Update() {
        if (scaleflag) {
            // The step is added per frame, not per second, so growth speed depends on frame rate.
            mytransform.localScale += new Vector3 (scalefactor, scalefactor, 0);

            // Only x is tested; y grows by the same step and ends wherever that leaves it.
            if (mytransform.localScale.x >= scalefact) {
				scaleflag = false;
			}
		} 
		}

    public void setScale()
    {
        // This covers setScale being called before Start has cached the machine.
        if(machine == null)
        {
            machine = gameManager.instance.getmachineObj();
            smashTargetScrVar = machine.GetComponent("smashTargetScript") as smashTargetScript;
        }
        if (smashTargetScrVar!=null)
        {
       
            // levelNumber counts from 1. For example, xScaleInitial 2 and a reduction of 0.5 give
            // a target x of 1.5.
            scalefact = xScaleInitial - smashTargetScrVar.Level[smashTargetScrVar.levelNumber - 1].scaleReductionFactor; // Find the scalefactor
            scaleflag = true; //start scaling
            enabled = true;  //including the script
        }
        
    }

}
