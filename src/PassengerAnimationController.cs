/*
 * Runs a passenger pick-up and drop-off around one trigger. Progress lives in static Constant and
 * animationstart flags, not in this component. The player must stay in the trigger until the
 * TimeLeft countdown reaches 1. Then Constant.FirstHalf starts the pick-up chain or
 * Constant.SecondHalf starts the drop-off chain, and each flag is cleared before its Invoke so
 * later physics frames do not schedule the chain again. The pick-up chain ends by setting
 * SecondHalf and raising the task counters. SecondWait sets FirstHalf again for the next pick-up,
 * depending on levelControllerVar and those counters.
 */
using UnityEngine;

/// <summary>
/// Runs the passenger pick-up and drop-off sequence. Steps are chained with Invoke: pick-up runs
/// waitFirst, wait, waitt, then AdvanceTasks, and drop-off runs SecondHalfWait, then SecondWait.
/// Constant.FirstHalf and SecondHalf decide which sequence the next stay in the trigger starts.
/// </summary>
public class PassengerAnimationController : MonoBehaviour
{
    public GameObject MiddlePlane;
    public GameObject MiddleCam;
    public GameObject MiddlePickPassenger;

    public GameObject PickT1;
    public GameObject PickT2;
    public GameObject PickT3;

    public GameObject DropT1;
    public GameObject DropT2;
    public GameObject DropT3;

    public GameObject Screenfader;
    public GameObject EndingArrows;
    public GameObject StartingArrows;
    public GameObject Arrowss;

    public GameObject PickUpPoint;
    public GameObject DropUpPoint;

    public GameObject CameraViewForLevel3;
    public GameObject Camera2ViewForLevel3;

    /// <summary>
    /// Indexed by Constant.bikeIndex, so it needs one entry per selectable bike. The entry is
    /// switched on in waitt when the passenger boards and off in SecondHalfWait and SecondWait.
    /// </summary>
    public GameObject[] Sawariyan;
    public GameObject[] MedicalKit;
    public GameObject SimplePanel;

    Animator anim;

    public GameController gameController;

    Camera _camera;

	/// <summary>
	/// Lets SecondHalfWait show the second camera view with the fader and panel. For levels 2, 3, 8
	/// and 9 it is cleared after the first drop-off; for level 4 it is cleared only when
	/// Level5tasks is 3. Nothing in this class sets it back to true.
	/// </summary>
	public bool ikwari = true;

	/// <summary>
	/// Seconds of dwell left in the trigger. Starting from 4 and firing at 1 or below, the player
	/// must stay about 3 seconds in a row, because leaving resets it.
	/// </summary>
	public float TimeLeft = 4f;

	private void Start() {
		// Replaces whatever GameController was assigned in the Inspector with the first one found
		// in the scene.
		gameController = FindObjectOfType<GameController>();
        anim = GetComponent<Animator>();
        _camera = Camera.main;
        
	}

	/// <summary>
	/// Unity calls this once per physics step for each collider inside the trigger. The countdown
	/// and the flag checks therefore repeat every step while the player stays.
	/// </summary>
	public void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{
            // The timer flag is cleared as soon as the player is inside; waitt sets it back to
            // true once the passenger is aboard.
            Constant.time = false;
			// TimeLeft is not reset after firing, only on exit, so it keeps falling below 1. The
			// cleared flags are what stop the chains from starting again.
			TimeLeft-=Time.deltaTime;

			if(TimeLeft<=1)
			{
				if(Constant.FirstHalf)
				{
					// Random.Range with int bounds excludes the upper bound, so the result is 0 to
					// 9. Values 0 to 4 pick the female call and 5 to 9 the male call, an even
					// split.
					int voice = Random.Range(0,10);
					if(voice<5)
					{
						AudioManager.instance.PlayCivilianFemaleHelp();
					}
					else
					{
						AudioManager.instance.PlayCivilianMaleHelp();
					}
					
					// Cleared before the Invoke; otherwise every following physics step would
					// queue another waitFirst during the 1.5 s delay.
					Constant.FirstHalf = false;
					
					Invoke("waitFirst",1.5f);
					
				}
				// Checked separately from FirstHalf, so if both flags were true in the same step,
				// both chains would be scheduled.
				if(Constant.SecondHalf)
				{
                    Constant.SecondHalf = false;
                    Invoke("SecondHalfWait",0.1f);
				}
			}
		}
	}

    /// <summary>
    /// This has no Collider parameter, so any collider leaving the trigger resets the countdown,
    /// not only the player.
    /// </summary>
    public void OnTriggerExit()
    {
        TimeLeft = 4f;
    }

    /// <summary>
    /// Covers the screen and picks the boarding camera: MiddleCam when Level5tasks is 1, otherwise
    /// CameraViewForLevel3. About 2.8 s later, wait uncovers the screen.
    /// </summary>
    public void waitFirst()
	{
        Screenfader.SetActive(true);
        SimplePanel.SetActive(true);

        Constant.Level3_Walk_Animation = true;


        if(Constant.Level5tasks==1)
        {
            MiddleCam.SetActive(true);
        }
        else
        {
            CameraViewForLevel3.SetActive(true);
        }

		Invoke("wait",2.8f);

        Constant.FirstHalf = false;
    

        DropT1.SetActive(false);
       
        

    }

    /// <summary>
    /// The fader stays off for one second so the boarding shot is visible, then waitt covers it
    /// again and tidies the scene.
    /// </summary>
    public void wait()
    {
       
        Screenfader.SetActive(false);
        Invoke("waitt",1f);

        
        
    }

    /// <summary>
    /// Marks the passenger aboard and turns both boarding cameras off. The pick-up markers hidden
    /// depend on Level5tasks, which AdvanceTasks has not yet raised for this trip. For example, at
    /// 0 only PickT1 is hidden; at 1, MiddlePickPassenger and PickT2; at 2 or more, PickT2 and
    /// PickT3. A negative value hides none.
    /// </summary>
    public void waitt()
    {
        Constant.IsPassengersOn = true;
        Screenfader.SetActive(true);
        MiddleCam.SetActive(false);
        CameraViewForLevel3.SetActive(false);

       
        if(Constant.Level5tasks==0)
        {
            PickT1.SetActive(false);
        }
        
        if(Constant.Level5tasks==1)
        {
            MiddlePickPassenger.SetActive(false);
            PickT2.SetActive(false);
             
            
        }
        if(Constant.Level5tasks>=2)
        {
            PickT2.SetActive(false);
            PickT3.SetActive(false);
           
        }


        // Arrows and points now guide to the drop-off. Setting SecondHalf makes the next
        // qualifying stay in the trigger start SecondHalfWait.
        EndingArrows.SetActive(true);
        StartingArrows.SetActive(false);

        Constant.time = true;
        SimplePanel.SetActive(false);

        Sawariyan[Constant.bikeIndex].SetActive(true);

        PickUpPoint.SetActive(false);
        DropUpPoint.SetActive(true);
        Constant.SecondHalf = true;
        // These static flags move the walk animation state to its final stage; SecondWait sets
        // them back when it re-arms the pick-up.
        animationstart.firstLevel3Animation=false;
        animationstart.finalLevel3Animation=true;
        Invoke("AdvanceTasks",1f);
        
        
    }

    /// <summary>
    /// Runs one second after waitt. Level 6 skips the counter increments and the hurry-up call, so
    /// both task counters stay where they are for that level. The fader is switched off in both
    /// cases.
    /// </summary>
    public void AdvanceTasks()
    {
        if(Constant.levelControllerVar!=6)
        {
            // Both counters move together. Starting from 0, the first pick-up leaves Level5tasks
            // and FreeModetasks at 1, and SecondHalfWait then shows DropT1.
            Constant.Level5tasks++;
            Constant.FreeModetasks++;
            Screenfader.SetActive(false);
            AudioManager.instance.PlayCivilianHurryUp();
        }
       
          Screenfader.SetActive(false); 
      

    }


    /// <summary>
    /// Drop-off step 1. When levelControllerVar is below 13 but not 4 or 5, LevelSuccessFunc is
    /// called before the drop-off cutscene is set up.
    /// </summary>
    public void SecondHalfWait()
    {
        if(Constant.levelControllerVar<13 && Constant.levelControllerVar!=4 && Constant.levelControllerVar!=5)
        {
            gameController.LevelSuccessFunc();
        }

        // The passenger is marked off before the cutscene starts. CameraViewForLevel3 is also
        // forced off in case the boarding view is still active.
        Constant.IsPassengersOn = false;
        CameraViewForLevel3.SetActive(false);

        // For these four levels the drop-off cutscene (panel, fader, second camera) plays only on
        // the first drop-off, because ikwari is cleared right after.
        if(Constant.levelControllerVar==2 || Constant.levelControllerVar==3 || Constant.levelControllerVar==8 || Constant.levelControllerVar==9)
        {
            
            if(ikwari)
            {
                
                 SimplePanel.SetActive(true);
                    Screenfader.SetActive(true);  
                    Camera2ViewForLevel3.SetActive(true);
                   ikwari = false;
                
                


            }
        }
        // Level 4 plays the cutscene on each drop-off while ikwari is true, and clears it only on
        // the third task. A later level then sees ikwari already false.
        if (Constant.levelControllerVar==4 && ikwari)
        {
            
            SimplePanel.SetActive(true);
            Screenfader.SetActive(true);
            Camera2ViewForLevel3.SetActive(true);
            if(Constant.Level5tasks==3)
            {
                ikwari = false;
            }

        }

        // Set again here because SecondWait clears it at the end of each trip.
        Constant.Level3_Walk_Animation = true;


        Sawariyan[Constant.bikeIndex].SetActive(false);


       

        // Uses the counter as already raised by AdvanceTasks. Values 1, 2 and 3 show DropT1,
        // DropT2 and DropT3; any other value shows no drop marker.
        if(Constant.Level5tasks==1)
        {
           DropT1.SetActive(true);
        }
       
        else if(Constant.Level5tasks==2)
        {
            DropT2.SetActive(true);
        }
        else if(Constant.Level5tasks==3)
        {
            DropT3.SetActive(true);
        }

        // The 5 s delay is how long the drop-off cutscene stays on screen before SecondWait closes
        // it.
        Invoke("SecondWait",5f);
        

       

     

    }

    public void SecondWait()
    {
        // Values 4 and 5 are left to their branches below, which close the cutscene themselves.
        if(Constant.levelControllerVar<12 && Constant.levelControllerVar!=4 && Constant.levelControllerVar!=5)
        {
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 
            gameController.LevelSuccessFunc();
        }

        // Level 4 runs three trips keyed on Level5tasks. Trips 1 and 2 reset the scene for the
        // next pick-up; trip 3 ends the level.
        if(Constant.levelControllerVar==4)
        {

        
        // After the first drop-off this branch shows MiddlePlane, MiddlePickPassenger and Arrowss,
        // but does not switch PickUpPoint on. Restoring FirstHalf and clearing SecondHalf re-arms
        // the pick-up chain in OnTriggerStay.
        if(Constant.Level5tasks==1)
        {
            DropT1.SetActive(false);
            DropT2.SetActive(false);

            PickT1.SetActive(false);
            MiddlePlane.SetActive(true);
            MiddlePickPassenger.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(false);
            Arrowss.SetActive(true);

            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            // Without this reset, no later stay in the trigger would start a new pick-up, since
            // both flags would be false.
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
        }

        else if(Constant.Level5tasks==2)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }

        else if(Constant.dec && Constant.Level5tasks==3)
        {
            
           Camera2ViewForLevel3.SetActive(false);
            gameController.LevelSuccessFunc();
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 
            Constant.Level3_Walk_Animation = false;
            
            
        }
        }


        
        // Level 5 keys on FreeModetasks instead of Level5tasks. Trip 1 shows PickT2 and Arrowss.
        // Trips 2 to 9 all show PickT3 and StartingArrows and switch PickUpPoint on. A value of 0
        // or above 9 matches no branch, so this method does not re-arm FirstHalf for it.
        if(Constant.levelControllerVar==5)
        {
            if(Constant.FreeModetasks==1)
        {
            DropT1.SetActive(false);
             DropT2.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(true);

           
            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(false);
            Arrowss.SetActive(true);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
        }

        else if(Constant.FreeModetasks==2)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }

        else if(Constant.FreeModetasks==3)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation=false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }
        else if(Constant.FreeModetasks==4)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }
        else if(Constant.FreeModetasks==5)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
         }
         else if(Constant.FreeModetasks==6)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }
        else if(Constant.FreeModetasks==7)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }
        else if(Constant.FreeModetasks==8)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;
        }
        else if(Constant.FreeModetasks==9)
        {
            DropT2.SetActive(false);
             DropT3.SetActive(false);

            PickT1.SetActive(false);
            PickT2.SetActive(false);
            PickT3.SetActive(true);


            Screenfader.SetActive(false);  
            SimplePanel.SetActive(false); 

            EndingArrows.SetActive(false);
            StartingArrows.SetActive(true);
            Arrowss.SetActive(false);

            PickUpPoint.SetActive(true);
            DropUpPoint.SetActive(false);

            Sawariyan[Constant.bikeIndex].SetActive(false);
            CameraViewForLevel3.SetActive(false);
            Camera2ViewForLevel3.SetActive(false);
            Constant.FirstHalf = true;
            Constant.SecondHalf = false;
            Constant.Level3_Walk_Animation = false;
            animationstart.firstLevel3Animation=true;
        animationstart.finalLevel3Animation=false;
            Constant.dec = true;

            // After the ninth drop-off the counter goes back to 0, so the next pick-up in
            // AdvanceTasks raises it to 1 and the cycle repeats.
            Constant.FreeModetasks=0;
        }
        }
        
    }


}
