/*
 * Runs one level of an excavator-and-dump-truck game: Start activates the level picked by
 * GameConstants.LevelNo, moves the excavator, truck, dirt area and exit onto that level's markers,
 * then resets UI and cameras. The player toggles between drive mode and a controller mode, where
 * sliders pose the excavator joints each Update while both vehicles are held still. Loading and
 * unloading run as Animator bools that timed Invoke callbacks clear. The dirt objects, the task
 * count and isCompleted decide whether a chain of delayed Invokes ends in the complete, failed or
 * time's-up panel. Those panels and pause nearly stop time, and the button handlers restore it
 * before loading scenes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GamePlayController : MonoBehaviour 
{
	
	public GameObject ExcavatorBody;
	public GameObject DumTruckBody;
	


	
	/// <summary>
	/// Seconds added by Update while the excavator's DirLoad animation bool is set; LoadDirt and
	/// UnloadDumbTruck reset it to zero.
	/// </summary>
	public float time;
	public GameObject LoadDirButton;
	public GameObject Loader;
	public GameObject Unloader;
	public GameObject ExHandDirt;
	public GameObject DirtArea;
	public GameObject TruckDirt;
	public GameObject TruckUnloadDirt;
	

	public GameObject ExcavatorHand;
	/// <summary>
	/// Update sets the hand's X angle to slider value times MaxExcavatorHandAngle, e.g. a slider at
	/// 0.5 with a max of 60 gives 30 degrees; the arm, full arm and truck bed follow the same rule.
	/// </summary>
	public float MaxExcavatorHandAngle;
	public float MinExcavatorHandAngle;
	public Slider ExcavatorHandSlider;
	/// <summary>
	/// Lever model whose Y scale Update derives from the slider, so the lever flips sign across the
	/// slider's midpoint.
	/// </summary>
	public Transform ExcavatorHandLIVER;

	public GameObject ExCamera1;
	public GameObject ExCamera2;
	public GameObject ExCamera3;

	public GameObject TruckCamera1;
	public GameObject TruckCamera2;
	public GameObject TruckCamera3;

	public GameObject ExcavatorArm;
	public float MinExcavatorArmAngle;
	public float MaxExcavatorArmAngle;
	public Slider ExcavatorArmSlider;
	public Transform ExcavatorArmLIVER;

	public GameObject ExcavatorFullArm;
	public float MinExcavatorFullArm;
	public float MaxExcavatorFullArmAngle;
	public Slider ExcavatorFullArmSlider;
	public Transform ExcavatorFullArmLIVER;
	public GameObject ExcavatorGearBox;
	public GameObject TruckGearBox;

	public GameObject DriveGearBox;

	public GameObject ExcavatorBase;
	public float MinExcavatorBaseAngle;
	public float MaxExcavatorBaseAngle;
	public Slider ExcavatorBaseSlider;
	public Transform ExcavatorBaseLIVER;

	public GameObject ExcavatorTruck;
	public float MinExcavatorTruckAngle;
	public float MaxExcavatorTruckAngle;
	public Slider ExcavatorTruckSlider;
	public Transform ExcavatorTruckLIVER;

	public GameObject Excavator;
	public GameObject DirtTruck;
	public GameObject ExitPoint;
	
	public GameObject ExcavatorModeSwitch;		// M&D switch
	/// <summary>
	/// False puts the controller in slider mode, where Update holds both vehicles still and poses
	/// the excavator.
	/// </summary>
	public bool isDriveModeEnabled = true;
	/// <summary>
	/// Set on entering controller mode so that the next controller frame freezes both rigidbodies'
	/// rotation once, after which it clears itself.
	/// </summary>
	public bool onlyOnce;
	
	public GameObject GameCompleteText;
	/// <summary>
	/// Becomes true once the load has been handed to the truck, and from then on it picks which
	/// gearbox, camera set and help tip apply.
	/// </summary>
	public bool isTruckDriveModeEnabled;
	public GameObject[] Levels;

	public Camera MainCamera;
	[HideInInspector]
	public GameObject currentlevelInfo;			// Selected Level at Run Time
	
	public GameObject helpControllerObject;
	public GameObject Arrow;
	public GameObject PauseController;
	public GameObject GameCompleteController;
	public GameObject GameOverController;
	public GameObject TimesUpController;
	public GameObject ObjectiveController;
	public Text ObjectiveText;
	public bool isGameOver;
	public LevelInfo currentlevelStatus;			// Selected Level Status
	public HelpController helpController;
	public ArrowController ArrowHandler;
	public CarMain MainCarSScript;
	public Timer GameTime;
	public SoundController GameSounds;

	/// <summary>
	/// Stops repeated unload calls from scheduling GameComplete more than once.
	/// </summary>
	public bool isCompleted;
	/// <summary>
	/// Position in the four-step CameraClick cycle: 0 means all extra cameras are off, and 1 to 3
	/// each mean one camera is on.
	/// </summary>
	public int cameraCount;
	
	// Use this for initialization
	public virtual void Start () 
	{
		// InitLevels runs first so the timer, spawn positions and objective text are in place
		// before DefualtValues schedules the objective or help.
		InitLevels();
		DefualtValues();
	}
	
	public virtual void DefualtValues() 
	{
		ArrowHandler.Target = DirtArea.transform;
		cameraCount = 0;
		isGameOver = false;
		
		ExCamera1.SetActive(false);
		ExCamera2.SetActive(false);
		ExCamera3.SetActive(false);

		TruckCamera1.SetActive(false);
		TruckCamera2.SetActive(false);
		TruckCamera3.SetActive(false);
		GameCompleteText.SetActive(false);

		TruckGearBox.SetActive(false);

		// The level starts in drive mode: drive gearbox shown, controller gearboxes hidden.
		ControllerHandler(false);
		ExHandDirt.SetActive(false);
		TruckDirt.SetActive(false);
		TruckUnloadDirt.SetActive(false);
		Loader.SetActive(true);
		Unloader.SetActive(false);
		PauseController.SetActive(false);
		GameCompleteController.SetActive(false);
		GameOverController.SetActive(false);
		helpControllerObject.SetActive(false);
		TimesUpController.SetActive(false);
		ObjectiveController.SetActive(false);
		// PlayerPrefs returns 0 for a missing key, and GameComplete, GameOver and TimesUp set
		// ShowHelp to 1, so help shows on every level until the first one ends.
		if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
		{
			helpControllerObject.SetActive(true);
			Invoke("ShowHelpForRace", 4f);			
		}
		else
		{
			Invoke("ShowObjective", 2f);
		}
	}

	public virtual void FirstTimeShowObjective() 
	{
		Invoke("ShowObjective", 2f);
	}

	/// <summary>
	/// The panel stays active after its exit animation plays 4 s later.
	/// </summary>
	public virtual void ShowObjective()  
	{
		ObjectiveController.SetActive(true);
		Invoke("ShowObjectiveOut", 4f);
	}

	public virtual void ShowObjectiveOut() 
	{
		((Animation)ObjectiveController.GetComponent(typeof(Animation))).animation.Play("ObjectiveAnimOut");
	}

	public virtual void ShowHelpForRace() 
	{
		helpController.RaceHelp.SetActive(true);
	}

	public virtual void ShowHelpForExcavatorModeSwitch() 
	{
		helpController.ExcavatorModeSwitchHelp.SetActive(true);
	}

	/// <summary>
	/// The per-tip PlayerPrefs flag is set the first time, so this tip appears at most once;
	/// ShowHelpForTruckGearBox works the same way.
	/// </summary>
	public virtual void ShowHelpForExGearBox() 
	{
		if ( PlayerPrefs.GetInt( "ShowHelpForExGearBox" ) == 0 )
		{
			helpController.ExGearBoxHelp.SetActive(true);
			PlayerPrefs.SetInt("ShowHelpForExGearBox", 1);
		}
	}

	public virtual void ShowHelpForTruckGearBox() 
	{
		if ( PlayerPrefs.GetInt( "ShowHelpForTruckGearBox" ) == 0 )
		{
			helpController.TruckGearBoxHelp.SetActive(true);
			PlayerPrefs.SetInt("ShowHelpForTruckGearBox", 1);
		}
	}

	public virtual void ShowHelpForAboutDirt()
	{
		helpController.AboutDirtHelp.SetActive(true);
	}

	/// <summary>
	/// Activates only the level whose index equals GameConstants.LevelNo and deactivates the rest;
	/// if LevelNo matches no index, every level ends up inactive and currentlevelStatus is left
	/// unset.
	/// </summary>
	public virtual void InitLevels() 
	{
		for(int count = 0; count < Levels.Length; count++)
		{
			if(count == GameConstants.LevelNo)
			{
				Levels[count].gameObject.SetActive(true);
				currentlevelInfo = Levels[count].gameObject;
				currentlevelStatus = (LevelInfo)currentlevelInfo.GetComponent("LevelInfo");
				GameTime.SetTime = currentlevelStatus.LevelTime;

				Excavator.transform.position = currentlevelStatus.ExcavatorInfo.transform.position;
				Excavator.transform.rotation = currentlevelStatus.ExcavatorInfo.transform.rotation;

				DirtTruck.transform.position = currentlevelStatus.TruckInfo.transform.position;
				DirtTruck.transform.rotation = currentlevelStatus.TruckInfo.transform.rotation;

				DirtArea.transform.position = currentlevelStatus.DirtAreaInfo.transform.position;
				DirtArea.transform.rotation = currentlevelStatus.DirtAreaInfo.transform.rotation;

				ExitPoint.transform.position = currentlevelStatus.ExitPointInfo.transform.position;
				ExitPoint.transform.rotation = currentlevelStatus.ExitPointInfo.transform.rotation;

				ObjectiveText.text = currentlevelStatus.LevelObjectiveText.text;
			}
			else
			{
				Levels[count].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Toggles between drive and controller mode; while ShowHelp is still 0 it also schedules the
	/// gearbox tip for the current vehicle.
	/// </summary>
	public virtual void ExcavatorMAndDriveMSwitch() 
	{
		GameSounds.SwitchButtonAudioSource.Play();
		if ( isTruckDriveModeEnabled == true )
		{
			if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
				Invoke("ShowHelpForTruckGearBox", 1.5f);	
		}
		else
		{
			if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
				Invoke("ShowHelpForExGearBox", 2f);
		}
		isDriveModeEnabled = !isDriveModeEnabled;
		if ( isDriveModeEnabled == true )
		{
			DirtTruck.rigidbody.freezeRotation = false;
			Excavator.rigidbody.freezeRotation = false;
			// The label names the mode the next press switches to.
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			ControllerHandler(false);
		}
		else
		{
			onlyOnce = true;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Drive Mode";
			ControllerHandler(true);
		}
	}

	/// <summary>
	/// The drive gearbox and the controller gearbox are never shown together;
	/// isTruckDriveModeEnabled decides whether the truck's or the excavator's gearbox is the
	/// controller one.
	/// </summary>
	public virtual void ControllerHandler(bool isEnabling) 
	{
		DriveGearBox.SetActive(!isEnabling);
		if ( isTruckDriveModeEnabled == true )
			TruckGearBox.SetActive(isEnabling);
		else
			ExcavatorGearBox.SetActive(isEnabling);
	}

	/// <summary>
	/// The DirLoad bool doubles as a busy flag, so a press while it is set does nothing. After 10 s
	/// DoneDirLoad clears it, calls SwitchCar(0) and swaps the loader UI for the unloader.
	/// </summary>
	public virtual void LoadDirt() 
	{
		if ( ExcavatorBody.GetComponent<Animator>().GetBool("DirLoad") == false )
		{
			ExcavatorBody.GetComponent<Animator>().SetBool("DirLoad", true);
			Invoke("DoneDirLoad", 10f);
			time = 0;
		}
	}

	/// <summary>
	/// Same pattern with EmptyTruck and a 12 s timer; DumbDumbTruckUnload clears the bool and hides
	/// the unloader.
	/// </summary>
	public virtual void UnloadDumbTruck() 
	{
		if ( DumTruckBody.GetComponent<Animator>().GetBool("EmptyTruck") == false )
		{
			DumTruckBody.GetComponent<Animator>().SetBool("EmptyTruck", true);
			Invoke("DumbDumbTruckUnload", 12f);
			time = 0;
		}
	}

	public virtual void DumbDumbTruckUnload() 
	{
		DumTruckBody.GetComponent<Animator>().SetBool("EmptyTruck", false);
		Unloader.SetActive(false);
	}

	public virtual void DoneDirLoad() 
	{
		ExcavatorBody.GetComponent<Animator>().SetBool("DirLoad", false);
		LoadDirButton.SetActive(false);
		MainCarSScript.SwitchCar(0);
		Loader.SetActive(false);
		Unloader.SetActive(true);
	}

	public virtual void controlShiftOnTruck() 
	{
		// Parking the hand slider at 1 keeps it above the 0.8 drop threshold that Update checks.
		ExcavatorHandSlider.value = 1f;
		ExcavatorArmSlider.value = 1f;
		ExcavatorFullArmSlider.value = 1f;
		cameraCount = 0;
		ExCamera1.SetActive(false);
		ExCamera2.SetActive(false);
		ExCamera3.SetActive(false);
		
		TruckCamera1.SetActive(false);
		TruckCamera2.SetActive(false);
		TruckCamera3.SetActive(false);
		Invoke("ResetEvcavator", 0.01f);
	}

	/// <summary>
	/// Forcing the flag to false and then toggling always leaves drive mode on and updates the
	/// label. isTruckDriveModeEnabled is set only after ControllerHandler, so the excavator gearbox
	/// is the one hidden. After that the arrow guides to the exit.
	/// </summary>
	public virtual void ResetEvcavator() 
	{
		isDriveModeEnabled = false;
		ExcavatorMAndDriveMSwitchSnd();
		ControllerHandler(false);
		MainCarSScript.SwitchCar(0);
		isTruckDriveModeEnabled = true;
		ArrowHandler.Target = ExitPoint.transform;
	}

	/// <summary>
	/// Same toggle as ExcavatorMAndDriveMSwitch, without the sound or the help tips.
	/// </summary>
	public virtual void ExcavatorMAndDriveMSwitchSnd() 
	{
		isDriveModeEnabled = !isDriveModeEnabled;
		if ( isDriveModeEnabled == true )
		{
			DirtTruck.rigidbody.freezeRotation = false;
			Excavator.rigidbody.freezeRotation = false;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			ControllerHandler(false);
		}
		else
		{
			onlyOnce = true;
			ExcavatorModeSwitch.transform.GetChild(0).GetComponent<Text>().text = "Drive Mode";
			ControllerHandler(true);
		}
	}

	/// <summary>
	/// After swapping the truck load for the unloaded pile, the outcome is decided 1 s later. With
	/// NOOFDIGING at 0 or below the level completes; otherwise GameInComplete shows the remaining
	/// count and then fails the level. isCompleted is set before the Invoke so that a second call
	/// schedules nothing.
	/// </summary>
	public virtual void dirtTruckUnload() 
	{
		TruckDirt.SetActive(false);
		TruckUnloadDirt.SetActive(true);
		Debug.Log("dirtTruckUnload");
		if ( currentlevelStatus.NOOFDIGING <= 0 && isCompleted == false )
		{
			isCompleted = true;
			Invoke("GameComplete", 1f);
			
		}
		else if ( isCompleted == false ) 
			Invoke("GameInComplete", 1f);
	}

	public virtual void JustDigging() 
	{
		Debug.Log("JustDigging");
		// Completes only when no tasks remain, the level is not yet complete and
		// LevelInfo.JustDiging is set; in every other case it only flashes the remaining count and
		// does not fail the level.
		if ( currentlevelStatus.NOOFDIGING <= 0 && isCompleted == false && currentlevelStatus.JustDiging == true ) 
			Invoke("GameComplete", 1f);
		else 
			Invoke("JustDiggingGameInComplete", 1f);
	}

	public virtual void JustDiggingGameInComplete() 
	{
		GameCompleteText.SetActive(true);
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		// Only 1 takes the singular: 1 gives "1 Task Remaining", and 2 or 0 give "2 Tasks
		// Remaining" or "0 Tasks Remaining".
		if ( currentlevelStatus.NOOFDIGING == 1 )
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = (currentlevelStatus.NOOFDIGING).ToString() + " Task Remaining";
		else
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = (currentlevelStatus.NOOFDIGING).ToString() + " Tasks Remaining";
		Invoke("JustDiggingTaskTextEnd", 4f);
	}

	public virtual void JustDiggingTaskTextEnd() 
	{
		GameCompleteText.SetActive(false);
	}

	/// <summary>
	/// TaskTextEnd adds GameOver 2 s after this message. Counted from dirtTruckUnload, the failure
	/// text appears at about 7 s and the panel at about 10 s.
	/// </summary>
	public virtual void GameInComplete() 
	{
		GameCompleteText.SetActive(true);
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		if ( currentlevelStatus.NOOFDIGING == 1 )
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = (currentlevelStatus.NOOFDIGING).ToString() + " Task Remaining";
		else
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = (currentlevelStatus.NOOFDIGING).ToString() + " Tasks Remaining";
		Invoke("TaskTextEnd", 4f);
	}

	public virtual void TaskTextEnd() 
	{
		GameCompleteText.SetActive(false);
		Invoke("GameOver",2f);
	}

	/// <summary>
	/// Sets isCompleted here too, because the JustDigging path reaches this method without setting
	/// it.
	/// </summary>
	public virtual void GameComplete() 
	{
		Debug.Log("GameCompleted");
		isCompleted = true;
		if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
			PlayerPrefs.SetInt( "ShowHelp", 1 );
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		((Text)GameCompleteText.GetComponent(typeof(Text))).text = "Well Done";
		GameCompleteText.SetActive(true);
		Invoke("GameCompletedDone", 3f);
	}

	public virtual void GameCompletedDone() 
	{
		GameCompleteText.SetActive(false);
		GameCompleteController.SetActive(true);
		// Unlocks one more level, capped at 10: a stored 3 becomes 4, and a stored 10 becomes 11,
		// which is clamped back to 10.
		int levelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		levelLockFrom++;
		
		if ( levelLockFrom > 10 )
			levelLockFrom = 10;
			
		PlayerPrefs.SetInt("levelLockFrom", levelLockFrom);
		GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		// A near-zero timeScale almost halts gameplay and any pending scaled-time Invoke; the
		// button handlers set it back to 1.
		Time.timeScale = 0.00001f;
		Debug.Log("LevelLockFrom "+GameConstants.LevelLockFrom);
		// Expects a scene object named AdInitializer that receives this message.
		GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
	}

	/// <summary>
	/// Shared failure path, reached after an unload with tasks left and after spilling the truck's
	/// dirt in Update.
	/// </summary>
	public virtual void GameOver() 
	{
		if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
			PlayerPrefs.SetInt( "ShowHelp", 1 );
		// Once isGameOver is set, Update no longer calls TimesUp.
		isGameOver = true;
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		((Text)GameCompleteText.GetComponent(typeof(Text))).text = "Level Failed";
		GameCompleteText.SetActive(true);
		Invoke("GameOverDone", 3f);
	}

	public virtual void GameOverDone() 
	{
		GameCompleteText.SetActive(false);
		GameOverController.SetActive(true);
		Time.timeScale = 0.00001f;
		GameObject.Find("AdInitializer").SendMessage("ShowGameOverScreenAddNonStatic");
	}

	/// <summary>
	/// Update calls this once the timer reaches zero, and setting isGameOver here stops it from
	/// being called again on later frames.
	/// </summary>
	public virtual void TimesUp() 
	{
		if ( PlayerPrefs.GetInt( "ShowHelp" ) == 0 )
			PlayerPrefs.SetInt( "ShowHelp", 1 );
		isGameOver = true;
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		((Text)GameCompleteText.GetComponent(typeof(Text))).text = "Time's Up";
		GameCompleteText.SetActive(true);
		Invoke("TimesUpDone", 3f);
	}

	public virtual void TimesUpDone() 
	{
		Debug.Log("Time's Up");
		GameCompleteText.SetActive(false);
		TimesUpController.SetActive(true);
		Time.timeScale = 0.00001f;
	}

	/// <summary>
	/// Each press advances cameraCount through 0, 1, 2, 3 and back to 0. For the truck this shows
	/// TruckCamera1, 2, 3 and then none; for the excavator it shows ExCamera1, then ExCamera3, then
	/// ExCamera2, then none.
	/// </summary>
	public virtual void CameraClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		if ( isTruckDriveModeEnabled == true )
		{		
			if(cameraCount == 0)
			{
				cameraCount++;
				TruckCamera1.SetActive(true);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(false);
			}
			else if(cameraCount == 1)
			{	
				cameraCount++;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(true);
				TruckCamera3.SetActive(false);
			}
			else if(cameraCount == 2)
			{	
				cameraCount++;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(true);
			}
			else if(cameraCount == 3)
			{	
				cameraCount = 0;
				TruckCamera1.SetActive(false);
				TruckCamera2.SetActive(false);
				TruckCamera3.SetActive(false);
			}
		}
		else
		{
			if(cameraCount == 0)
			{
				cameraCount++;
				ExCamera1.SetActive(true);
				ExCamera2.SetActive(false);
				ExCamera3.SetActive(false);
			}
			else if(cameraCount == 1)
			{	
				cameraCount++;
				ExCamera1.SetActive(false);
				ExCamera2.SetActive(false);
				ExCamera3.SetActive(true);
			}
			else if(cameraCount == 2)
			{	
				cameraCount++;
				ExCamera1.SetActive(false);
				ExCamera2.SetActive(true);
				ExCamera3.SetActive(false);
			}
			else if(cameraCount == 3)
			{	
				cameraCount = 0;
				ExCamera1.SetActive(false);
				ExCamera2.SetActive(false);
				ExCamera3.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// The time-up check comes first in every frame. Once isGameOver is set, the else branch
		// runs on every later frame.
		if ( GameTime.SetTime <= 0 && isGameOver == false )
			TimesUp();
		else
		{
			if ( isDriveModeEnabled == false )
			{
				// Zeroing both velocities every frame keeps the vehicles in place while the
				// excavator is operated.
				DirtTruck.rigidbody.velocity = Vector3.zero;
				Excavator.rigidbody.velocity = Vector3.zero;
				ExcavatorHand.transform.eulerAngles = new Vector3( (ExcavatorHandSlider.value * MaxExcavatorHandAngle), ExcavatorHand.transform.eulerAngles.y, ExcavatorHand.transform.eulerAngles.z );
				
				// The lever's Y scale is linear in the slider: a value of 0 gives 1.2, 0.5 gives
				// 0, and 1 gives -1.2.
				float tempVal = (ExcavatorHandSlider.value*2-1)*-1.2f;
				Vector3 temp = ExcavatorHandLIVER.localScale;
				temp.y =tempVal;
				ExcavatorHandLIVER.localScale = temp;
				
				ExcavatorArm.transform.eulerAngles = new Vector3( ExcavatorArmSlider.value * MaxExcavatorArmAngle, ExcavatorArm.transform.eulerAngles.y, ExcavatorArm.transform.eulerAngles.z );
				
				tempVal = (ExcavatorArmSlider.value*2-1)*-1.2f;
				temp = ExcavatorArmLIVER.localScale;
				temp.y =tempVal;
				ExcavatorArmLIVER.localScale = temp;

				ExcavatorFullArm.transform.eulerAngles = new Vector3( ExcavatorFullArmSlider.value * MaxExcavatorFullArmAngle, ExcavatorFullArm.transform.eulerAngles.y, ExcavatorFullArm.transform.eulerAngles.z );
				
				tempVal = (ExcavatorFullArmSlider.value*2-1)*-1.2f;
				temp = ExcavatorFullArmLIVER.localScale;
				temp.y =tempVal;
				ExcavatorFullArmLIVER.localScale = temp;

				// Adding the excavator's own heading turns the cab relative to the vehicle: a
				// slider at 0.5 with a max of 90 and a heading of 30 gives -45 + 30 = -15 degrees.
				ExcavatorBase.transform.eulerAngles = new Vector3( ExcavatorBase.transform.eulerAngles.x, ((-1) * (ExcavatorBaseSlider.value * MaxExcavatorBaseAngle)) + Excavator.transform.eulerAngles.y, ExcavatorBase.transform.eulerAngles.z );
				
				// The base lever has no 1.2 factor and no sign flip, so a value of 0 gives -1 and
				// 1 gives 1.
				tempVal = (ExcavatorBaseSlider.value*2-1);
				temp = ExcavatorBaseLIVER.localScale;
				temp.y =tempVal;
				ExcavatorBaseLIVER.localScale = temp;
				
				// Rotation is frozen only on the first controller frame; switching back to drive
				// mode unfreezes it.
				if ( onlyOnce == true )
				{
					onlyOnce = !onlyOnce;
					DirtTruck.rigidbody.freezeRotation = true;
					Excavator.rigidbody.freezeRotation = true;
				}
				ExcavatorTruck.transform.eulerAngles = new Vector3( ExcavatorTruckSlider.value * MaxExcavatorTruckAngle, ExcavatorTruck.transform.eulerAngles.y, ExcavatorTruck.transform.eulerAngles.z );
				
				// The truck lever runs from 1 at value 0 to -1 at value 1.
				tempVal = (ExcavatorTruckSlider.value*2-1)*-1;
				temp = ExcavatorTruckLIVER.localScale;
				temp.y =tempVal;
				ExcavatorTruckLIVER.localScale = temp;

				// Lowering the hand to 0.8 or below while it holds dirt drops the load, and
				// WasteDirt reports the remaining count without ending the level.
				if ( ExcavatorHandSlider.value <= 0.8f )
				{
					if ( ExHandDirt.activeSelf == true )
					{
						ExHandDirt.SetActive(false);
						WasteDirt();
					}
				}
				// Tipping the truck bed to 0.8 or below while it is loaded shows the unloaded pile
				// but fails the level 1 s later.
				if ( ExcavatorTruckSlider.value <= 0.8f )
				{
					if ( TruckDirt.activeSelf == true )
					{
						TruckDirt.SetActive(false);
						TruckUnloadDirt.SetActive(true);
						Invoke("GameOver", 1f);
					}
				}
			}
			// This check sits outside the controller-mode branch, so the load timer keeps counting
			// in either mode.
			if(ExcavatorBody.GetComponent<Animator>().GetBool("DirLoad"))
			{
				time = time + Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Shows the same remaining-task text with a "Waste Dirt" prefix for 4 s.
	/// </summary>
	public virtual void WasteDirt() 
	{
		GameCompleteText.SetActive(true);
		Quaternion temp = MainCamera.transform.rotation;
		temp.y = 0;
		MainCamera.transform.rotation = temp;
		if ( currentlevelStatus.NOOFDIGING == 1 )
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = "Waste Dirt "+(currentlevelStatus.NOOFDIGING).ToString() + " Task Remaining";
		else
			((Text)GameCompleteText.GetComponent(typeof(Text))).text = "Waste Dirt "+(currentlevelStatus.NOOFDIGING).ToString() + " Tasks Remaining";
		Invoke("WasteDirtTextEnd", 4f);
	}

	public virtual void WasteDirtTextEnd() 
	{
		GameCompleteText.SetActive(false);
	}

	public virtual void PauseClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		// Pause uses the same near-zero timeScale as the end panels, and ResumeClick restores it
		// to 1.
		Time.timeScale = 0.00001f;
		PauseController.SetActive(true);
	}
	
	public virtual void ResumeClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1;
		PauseController.SetActive(false);
	}
	
	public virtual void RestartClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		// timeScale is restored before reloading because it carries across scene loads, and
		// without this the new level would start almost frozen.
		Time.timeScale = 1;
		Debug.Log("Restart Level Num "+GameConstants.LevelNo);
		Application.LoadLevel("GamePlay");
	}
	
	public virtual void NextClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1;
		// Capped at 9, so pressing Next on the last level replays it: 9 becomes 10 and is clamped
		// back to 9. The value is saved as levelNo, which the selection screen reads.
		GameConstants.LevelNo++;
		if ( GameConstants.LevelNo > 9 )
			GameConstants.LevelNo = 9;
		PlayerPrefs.SetInt("levelNo", GameConstants.LevelNo);
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");	
		Debug.Log("Next Level Num "+GameConstants.LevelNo);
		Application.LoadLevel("GamePlay");
	}
	
	public virtual void HomeClick() 
	{
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1;
		Debug.Log("Level Num "+GameConstants.LevelNo);
		Debug.Log("Level Lock From "+GameConstants.LevelLockFrom);
		Application.LoadLevel("SelectionScene");
		GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}

}
