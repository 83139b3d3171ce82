// The game's jobs, each played from its start through the player's commands, then the
// rules that they rest on. Each test begins with a new run: a new player, no saved prefs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]	// the engine state is static

/// <summary>
/// Each test starts in the main menu and drives the game through Player.Run command lines: send a
/// message, set a field, enter or exit a trigger, wait some seconds, show an object. It then checks
/// the printed show lines, PlayerPrefs, Time.timeScale or components found by name.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The tests start in drive mode, so one send enters controller mode and a second returns to
	/// drive mode. The excavator sliders do nothing until it has been sent.
	/// </summary>
	const string ControllerMode = "send GamePlayController ExcavatorMAndDriveMSwitch";
	/// <summary>
	/// One bucket fill: the hand slider is lowered to 0.5 while the hand touches the dirt area,
	/// held there for 0.1 s, and raised back to 1 before the hand leaves.
	/// </summary>
	const string Fill = "set ExcavatorHandSlider value 0.5\nenter ExcavatorHand DirtArea\nwait 0.1\nset ExcavatorHandSlider value 1\nexit ExcavatorHand DirtArea";
	/// <summary>
	/// One drop: the filled hand touches the truck for 0.1 s, which hides the bucket dirt and shows
	/// the truck dirt.
	/// </summary>
	const string Drop = "enter ExcavatorHand DirtTruck\nwait 0.1\nexit ExcavatorHand DirtTruck";
	/// <summary>
	/// A fill followed by a drop counts as one task. Level 1 needs two, the NOOFDIGING value a
	/// restart puts back.
	/// </summary>
	const string Load = Fill + "\n" + Drop;
	/// <summary>
	/// The final wait covers the delay before the truck becomes the driven car. The hand-over test
	/// sees the switch come between 1.9 and 2.1 s after the second load.
	/// </summary>
	const string HandOver = ControllerMode + "\n" + Load + "\n" + Load + "\nwait 2.2";	// both loads in, the truck driven

	/// <summary>
	/// The level number and the first locked level are statics that outlive a test, so they are
	/// reset before the player boots a new run.
	/// </summary>
	public JobTests ()
	{
		GameConstants.LevelNo = 0;
		GameConstants.LevelLockFrom = 1;
		Player.Boot();
	}

	/// <summary>
	/// Runs every command line in order and returns all that they printed. An argument may hold
	/// several lines joined by newlines, as the constants above do, so the joined text is split
	/// again.
	/// </summary>
	static string Play (params string[] lines)
	{
		var console = Console.Out;
		var output = new StringWriter();
		// For the length of the run, anything the commands write to the console goes to this
		// writer.
		Console.SetOut(output);
		try
		{
			foreach (var line in string.Join("\n", lines).Split('\n'))
				Player.Run(line);
		}
		finally
		{
			// Restored in finally, so a command that throws does not leave later tests writing
			// into this test's writer.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// A show prints one line, such as "Lock2: hidden" or "Excavator.position = (20.0, 0.0, 0.0)".
	/// Trimming drops the line break so the line can be compared exactly.
	/// </summary>
	static string Show (string what) => Play("show " + what).Trim();

	// From the main menu to the level, with the levels up to it unlocked.
	static void Level (int number)
	{
		// A level below levelLockFrom is unlocked (the selection test has 3 leave Lock2 hidden and
		// Lock3 shown). Number + 1 therefore unlocks the requested level and every one before it.
		PlayerPrefs.SetInt("levelLockFrom", number + 1);
		// Main menu, then the selection scene, then the level picked and Next pressed. Only the
		// last printed line, the scene load, is checked.
		Assert.EndsWith("Scene GamePlay", Play("send MainMenuUI PlayClick", "send SelectionUI LevelBPressed " + number, "send SelectionUI NextClick").Trim());
	}

	// Which of the car's three cameras is on: "1", "2", "3" or "-".
	static string CameraOn (string car) => new[] { "1", "2", "3" }.FirstOrDefault(number => GameObject.Find(car + "Camera" + number)) ?? "-";

	[Fact]
	public void Start_FirstStartSetsHelp_ResetAllMakesTheNextStartAFirstOne ()
	{
		Assert.Equal("MainMenuUI: shown", Show("MainMenuUI"));
		// The first show of the main menu records the first start and sets ShowHelp to 0, so the
		// first level played brings its help panels.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp"));
		PlayerPrefs.SetInt("ShowHelp", 1);	// as a finished level leaves it
		Play("send MainMenuUI PlayClick", "send SelectionUI HomeClick", "show MainMenuUI");
		Assert.Equal(1, PlayerPrefs.GetInt("ShowHelp"));
		// After ResetAll, the next menu start writes ShowHelp back to 0, as on the very first
		// start, while the start just before it kept the 1.
		new GameConstants().ResetAll();
		Play("send MainMenuUI PlayClick", "send SelectionUI HomeClick", "show MainMenuUI");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowHelp"));
	}

	[Fact]
	public void MainMenu_MoreAppsAndRateUsOpenTheirPages_PlayGoesToSelection_WithTheButtonSound ()
	{
		Play("show GameSounds");
		var sounds = (SoundController)GameObject.Find("GameSounds").GetComponent(typeof(SoundController));
		// The button sound is silent before the three clicks and playing after them.
		Assert.False(sounds.ButtonAudioSource.isPlaying);
		var output = Play("send MainMenuUI MoreAppClick", "send MainMenuUI RateUsClick", "send MainMenuUI PlayClick");
		Assert.True(sounds.ButtonAudioSource.isPlaying);
		// The two store pages are checked through the OpenURL lines the commands print.
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.sandexcavator.simulator3d", output);
		Assert.EndsWith("Scene SelectionScene", output.Trim());
	}

	[Fact]
	public void LevelSelection_LockedLevelOpensTheDialog_UnlockedOneIsSelectedAndSaved ()
	{
		// Levels 0 to 2 are unlocked, and level 1 is the saved choice.
		PlayerPrefs.SetInt("levelLockFrom", 3);
		PlayerPrefs.SetInt("levelNo", 1);
		Play("send MainMenuUI PlayClick");
		Assert.Equal("Lock2: hidden", Show("Lock2"));
		Assert.Equal("Lock3: shown", Show("Lock3"));
		Assert.Equal("Selected1: shown", Show("Selected1"));
		// Pressing locked level 3 only opens the dialog: the selection mark and the saved levelNo
		// both stay at 1.
		Play("send SelectionUI LevelBPressed 3");
		Assert.Equal("LockDialog: shown", Show("LockDialog"));
		Assert.Equal("Selected1: shown", Show("Selected1"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
		// After the dialog is closed, unlocked level 2 takes the selection mark from level 1 and
		// is saved as levelNo 2.
		Play("send SelectionUI OkUnlockDialog", "send SelectionUI LevelBPressed 2");
		Assert.Equal("LockDialog: hidden", Show("LockDialog"));
		Assert.Equal("Selected2: shown", Show("Selected2"));
		Assert.Equal("Selected1: hidden", Show("Selected1"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelNo"));
		Assert.EndsWith("Scene MainMenu", Play("send SelectionUI HomeClick").Trim());
		// The saved choice survives the trip back to the main menu, so Next starts level 2.
		Play("send MainMenuUI PlayClick", "send SelectionUI NextClick");
		Assert.Equal("Level2: shown", Show("Level2"));
	}

	[Fact]
	public void LevelStart_PlacesTheChosenLevel_FirstRunHelpComesAfterFourSeconds ()
	{
		Level(2);
		Assert.Equal("Level1: hidden", Show("Level1"));
		// Positions follow level 2's info objects built by Scenes.GamePlay: excavator x = 10 × 2 =
		// 20; truck (28, 0, 4); dirt area x = 10 × 2 − 6 = 14 and z = 12 + 2 = 14; exit x = 10 × 2
		// + 30 = 50 and z = 60 − 5 × 2 = 50.
		Assert.Equal("Excavator.position = (20.0, 0.0, 0.0)", Show("Excavator position"));
		Assert.Equal("DirtTruck.position = (28.0, 0.0, 4.0)", Show("DirtTruck position"));
		Assert.Equal("DirtArea.position = (14.0, 0.0, 14.0)", Show("DirtArea position"));
		Assert.Equal("ExitPoint.position = (50.0, 0.0, 50.0)", Show("ExitPoint position"));
		Assert.Equal("GameTime.SetTime = 300", Show("GameTime SetTime"));
		Assert.Equal("ObjectiveText: hidden \"Load the truck 2 times and take it to the exit\"", Show("ObjectiveText"));
		// On a first run the race help appears at exactly 4 s: still hidden at 3.9 s, shown at 4.0
		// s, with the objective panel still hidden.
		Play("wait 3.9");
		Assert.Equal("RaceHelp: hidden", Show("RaceHelp"));
		Play("wait 0.1");
		Assert.Equal("RaceHelp: shown", Show("RaceHelp"));
		Assert.Equal("ObjectiveController: hidden", Show("ObjectiveController"));
	}

	[Fact]
	public void LevelStart_AfterTheFirstRun_TheObjectiveComesAfterTwoSecondsAndGoesOutFourLater ()
	{
		// Showing the main menu records the first start, and setting ShowHelp to 1 afterwards
		// makes the level count as a later run with no help panel.
		Play("show MainMenuUI");
		PlayerPrefs.SetInt("ShowHelp", 1);
		Level(0);
		Assert.Equal("helpControllerObject: hidden", Show("helpControllerObject"));
		// The objective panel is still hidden at 1.9 s and shows level 0's text at 2.0 s.
		Play("wait 1.9");
		Assert.Equal("ObjectiveController: hidden", Show("ObjectiveController"));
		Play("wait 0.1");
		Assert.Equal("ObjectiveText: shown \"Dig the dirt 2 times\"", Show("ObjectiveText"));
		var objective = GameObject.Find("ObjectiveController").GetComponent<Animation>();
		// The out animation starts 4 s after the objective appeared: not yet at 3.9 s, running at
		// 4.0 s.
		Play("wait 3.9");
		Assert.False(objective.IsPlaying("ObjectiveAnimOut"));
		Play("wait 0.1");
		Assert.True(objective.IsPlaying("ObjectiveAnimOut"));
	}

	[Fact]
	public void HelpPanels_CloseWithTheirButtons_TheZoneBringsModeSwitchHelp_GearboxHelpComesOnce ()
	{
		Level(1);
		// Closing the race help with its button hides it, and the objective follows 2 s later.
		Play("wait 4", "send helpControllerObject RaceButton");
		Assert.Equal("RaceHelp: hidden", Show("RaceHelp"));
		Play("wait 2");
		Assert.Equal("ObjectiveController: shown", Show("ObjectiveController"));
		// The excavator body entering the help zone hides the zone and brings the mode switch help
		// within 1 s.
		Play("enter HelpColider1 ExcavatorBody", "wait 1");
		Assert.Equal("HelpColider1: hidden", Show("HelpColider1"));
		Assert.Equal("ExcavatorModeSwitchHelp: shown", Show("ExcavatorModeSwitchHelp"));
		// Closing that help and switching to controller mode brings the gearbox help 2 s later.
		Play("send helpControllerObject ExcavatorModeSwitchButton", ControllerMode, "wait 2");
		Assert.Equal("ExcavatorModeSwitchHelp: hidden", Show("ExcavatorModeSwitchHelp"));
		Assert.Equal("ExGearBoxHelp: shown", Show("ExGearBoxHelp"));
		// After its button and two more switches, the gearbox help is still hidden.
		Play("send helpControllerObject ExGearBoxButton", ControllerMode, ControllerMode, "wait 2");
		Assert.Equal("ExGearBoxHelp: hidden", Show("ExGearBoxHelp"));
	}

	[Fact]
	public void ModeSwitch_TogglesDriveAndControllerMode_WithTheGearboxesAndTheButtonText ()
	{
		Level(1);
		// A level opens in drive mode, with the drive gearbox shown and the excavator gearbox
		// hidden.
		Assert.Equal("DriveGearBox: shown", Show("DriveGearBox"));
		Assert.Equal("ExcavatorGearBox: hidden", Show("ExcavatorGearBox"));
		Play(ControllerMode);
		// In controller mode the button reads "Drive Mode", and the truck gearbox stays hidden
		// because no hand-over has happened yet.
		Assert.Equal("ExcavatorModeSwitchText: shown \"Drive Mode\"", Show("ExcavatorModeSwitchText"));
		Assert.Equal("DriveGearBox: hidden", Show("DriveGearBox"));
		Assert.Equal("ExcavatorGearBox: shown", Show("ExcavatorGearBox"));
		Assert.Equal("TruckGearBox: hidden", Show("TruckGearBox"));
		Play(ControllerMode);
		// Switching back restores the button text that Scenes gave it.
		Assert.Equal("ExcavatorModeSwitchText: shown \"Lock\\n&\\nController Mode\"", Show("ExcavatorModeSwitchText"));
		Assert.Equal("DriveGearBox: shown", Show("DriveGearBox"));
		Assert.Equal("ExcavatorGearBox: hidden", Show("ExcavatorGearBox"));
	}

	[Fact]
	public void ExcavatorControls_SlidersTurnThePartsAndScaleTheirLevers_InControllerModeOnly ()
	{
		Level(1);
		// In drive mode the arm slider has no effect, and the arm stays at 0°.
		Play("set ExcavatorArmSlider value 0.25", "wait 0.1");
		Assert.Equal("ExcavatorArm.eulerAngles = (0.0, 0.0, 0.0)", Show("ExcavatorArm eulerAngles"));
		Play(ControllerMode, "set ExcavatorHandSlider value 0.75", "set ExcavatorBaseSlider value 0.5", "set ExcavatorTruckSlider value 0.9", "wait 0.1");
		// After the switch, angles are the slider value times the part's maximum set in Scenes:
		// hand 0.75 × 80 = 60, arm 0.25 × 60 = 15 (set before the switch, applied now), full arm
		// at its starting 1 × 45 = 45, truck 0.9 × 50 = 45.
		Assert.Equal("ExcavatorHand.eulerAngles = (60.0, 0.0, 0.0)", Show("ExcavatorHand eulerAngles"));
		Assert.Equal("ExcavatorHandLIVER.localScale = (1.0, -0.6, 1.0)", Show("ExcavatorHandLIVER localScale"));
		Assert.Equal("ExcavatorArm.eulerAngles = (15.0, 0.0, 0.0)", Show("ExcavatorArm eulerAngles"));
		Assert.Equal("ExcavatorArmLIVER.localScale = (1.0, 0.6, 1.0)", Show("ExcavatorArmLIVER localScale"));
		Assert.Equal("ExcavatorFullArm.eulerAngles = (45.0, 0.0, 0.0)", Show("ExcavatorFullArm eulerAngles"));
		Assert.Equal("ExcavatorFullArmLIVER.localScale = (1.0, -1.2, 1.0)", Show("ExcavatorFullArmLIVER localScale"));
		Assert.Equal("ExcavatorBase.eulerAngles = (0.0, 270.0, 0.0)", Show("ExcavatorBase eulerAngles"));
		Assert.Equal("ExcavatorBaseLIVER.localScale = (1.0, 0.0, 1.0)", Show("ExcavatorBaseLIVER localScale"));
		Assert.Equal("ExcavatorTruck.eulerAngles = (45.0, 0.0, 0.0)", Show("ExcavatorTruck eulerAngles"));
		Assert.Equal("ExcavatorTruckLIVER.localScale = (1.0, -0.8, 1.0)", Show("ExcavatorTruckLIVER localScale"));
	}

	[Fact]
	public void Digging_FillsTheBucketAndShrinksThePile_EmptiesIntoTheTruck_CountsTheTasksDown ()
	{
		Level(1);
		// One fill shows dirt in the bucket, shrinks the pile and lights the truck's back side.
		Play(ControllerMode, Fill);
		Assert.Equal("ExHandDirt: shown", Show("ExHandDirt"));
		Assert.Equal("DirtArea.localScale = (0.8, 0.7, 0.8)", Show("DirtArea localScale"));
		Assert.Equal("TruckBackSideGlow: shown", Show("TruckBackSideGlow"));
		Play(Drop);
		Assert.Equal("ExHandDirt: hidden", Show("ExHandDirt"));
		Assert.Equal("TruckBackSideGlow: hidden", Show("TruckBackSideGlow"));
		Assert.Equal("TruckDirt: shown", Show("TruckDirt"));
		// The remaining-task count appears 1 s after the drop and is hidden again 3 s later.
		Play("wait 1");
		Assert.Equal("GameCompleteText: shown \"1 Task Remaining\"", Show("GameCompleteText"));
		Play("wait 3");
		Assert.Equal("GameCompleteText: hidden \"1 Task Remaining\"", Show("GameCompleteText"));
	}

	[Fact]
	public void Digging_MoreThanOneTaskLeftSaysTasks_TheTruckDirtGrowsWithTheNextLoad ()
	{
		Level(1);
		// Level 1 is set to three tasks, so after one load two remain and the text uses the
		// plural.
		Play("set Level1 NOOFDIGING 3", ControllerMode, Load, "wait 1");
		Assert.Equal("GameCompleteText: shown \"2 Tasks Remaining\"", Show("GameCompleteText"));
		Play(Load);
		// The second load grows the truck dirt to 1.3.
		Assert.Equal("TruckDirt.localScale = (1.3, 1.3, 1.3)", Show("TruckDirt localScale"));
	}

	[Fact]
	public void WastingDirt_AFullBucketLoweredAwayFromTheTruckLosesTheLoad ()
	{
		Level(1);
		// Lowering a full bucket to 0.8 away from the truck empties it and reports wasted dirt. No
		// task is counted, so two still remain.
		Play(ControllerMode, Fill, "set ExcavatorHandSlider value 0.8", "wait 0.1");
		Assert.Equal("ExHandDirt: hidden", Show("ExHandDirt"));
		Assert.Equal("GameCompleteText: shown \"Waste Dirt 2 Tasks Remaining\"", Show("GameCompleteText"));
		Play(Drop);
		// The drop after a wasted load puts no dirt in the truck.
		Assert.Equal("TruckDirt: hidden", Show("TruckDirt"));
	}

	[Fact]
	public void HandOver_WhenAllLoadsAreIn_ResetsTheExcavatorAndDrivesTheTruck ()
	{
		Level(1);
		// The hand slider is left at 0.9 and an excavator camera is turned on, so the hand-over
		// can be seen resetting both.
		Play(ControllerMode, Load, Load, "set ExcavatorHandSlider value 0.9", "send GamePlayController CameraClick", "wait 1.9");
		Assert.Equal("MainCarSScript.CurrentCar = 1", Show("MainCarSScript CurrentCar"));
		Play("wait 0.2");
		// Car 0 is the truck, first in CarMain.Cars in Scenes. SwitchCar enables only that car's
		// CarControl, so the excavator stops steering.
		Assert.Equal("MainCarSScript.CurrentCar = 0", Show("MainCarSScript CurrentCar"));
		Assert.Equal("DirtTruck.enabled = True", Show("DirtTruck enabled"));
		Assert.Equal("Excavator.enabled = False", Show("Excavator enabled"));
		Assert.Equal("ExcavatorHandSlider.value = 1", Show("ExcavatorHandSlider value"));
		Assert.Equal("-", CameraOn("Ex"));
		Assert.Equal("DriveGearBox: shown", Show("DriveGearBox"));
		Play(ControllerMode);
		// After the hand-over, controller mode shows the truck gearbox instead of the excavator's.
		Assert.Equal("TruckGearBox: shown", Show("TruckGearBox"));
		Assert.Equal("ExcavatorGearBox: hidden", Show("ExcavatorGearBox"));
	}

	[Fact]
	public void ExitPoint_AllLoadsIn_WellDoneTheCompleteDialogTheNextLevelUnlockedPaused ()
	{
		Level(1);
		// The truck is driven into the exit after both loads are in.
		Play(HandOver, "enter ExitPoint DirtTruck", "wait 0.1");
		Assert.Equal("ExitPoint: hidden", Show("ExitPoint"));
		Assert.Equal("TruckUnloadDirt: shown", Show("TruckUnloadDirt"));
		Play("wait 1");
		Assert.Equal("GameCompleteText: shown \"Well Done\"", Show("GameCompleteText"));
		var output = Play("wait 3");
		Assert.Equal("GameCompleteController: shown", Show("GameCompleteController"));
		// Finishing level 1 unlocks level 2, so levelLockFrom becomes 3.
		Assert.Equal(3, PlayerPrefs.GetInt("levelLockFrom"));
		// The game stops at a time scale of 0.00001 rather than 0. The float is compared exactly.
		Assert.Equal(0.00001f, Time.timeScale);
		Assert.Contains("Ad stand-in: game complete screen", output);
	}

	[Fact]
	public void ExitPoint_LoadsMissing_TasksRemainingThenLevelFailed ()
	{
		Level(1);
		// The truck reaches the exit with no loads, and the count shows after 1.1 s.
		Play("enter ExitPoint DirtTruck", "wait 1.1");
		Assert.Equal("GameCompleteText: shown \"2 Tasks Remaining\"", Show("GameCompleteText"));
		// "Level Failed" has replaced the count by 7.1 s, and the game over panel follows 3 s
		// later.
		Play("wait 6");
		Assert.Equal("GameCompleteText: shown \"Level Failed\"", Show("GameCompleteText"));
		var output = Play("wait 3");
		Assert.Equal("GameOverController: shown", Show("GameOverController"));
		Assert.Contains("Ad stand-in: game over screen", output);
	}

	[Fact]
	public void TruckTippedAwayFromTheExit_LevelFailed ()
	{
		Level(1);
		// Tipping the truck body (slider 0.8) away from the exit unloads the dirt and fails the
		// level.
		Play(HandOver, ControllerMode, "set ExcavatorTruckSlider value 0.8", "wait 0.1");
		Assert.Equal("TruckUnloadDirt: shown", Show("TruckUnloadDirt"));
		Play("wait 1");
		Assert.Equal("GameCompleteText: shown \"Level Failed\"", Show("GameCompleteText"));
		Play("wait 3");
		Assert.Equal("GameOverController: shown", Show("GameOverController"));
	}

	[Fact]
	public void JustDigging_TasksRemainingUntilTheLoadsAreIn_ThenComplete ()
	{
		// Level 0 is the JustDiging one: two loads complete it with no hand-over, and the
		// excavator stays the driven car.
		Level(0);
		Play(ControllerMode, Load, "wait 1");
		Assert.Equal("GameCompleteText: shown \"1 Task Remaining\"", Show("GameCompleteText"));
		Play(Load, "wait 1");
		Assert.Equal("GameCompleteText: shown \"Well Done\"", Show("GameCompleteText"));
		Play("wait 3");
		Assert.Equal("GameCompleteController: shown", Show("GameCompleteController"));
		Assert.Equal("MainCarSScript.CurrentCar = 1", Show("MainCarSScript CurrentCar"));
	}

	[Fact]
	public void TimesUp_WhenTheTimerRunsOut_WhichShowsMinutesSecondsAndTheClock ()
	{
		Level(1);
		Play("wait 0.5");
		// 0.5 s into level 1's 300 s, the display reads 04 : 59.
		Assert.Equal("displayText: shown \"04 : 59\"", Show("displayText"));
		// The clock text is checked only by its shape of hours, minutes and seconds.
		Assert.Matches("^timeText: shown \"[0-9]{1,2}:[0-9]{1,2}:[0-9]{1,2}\"$", Show("timeText"));
		// 245.6 s minus 0.1 s is 245.5 s, shown as 04 : 05 (4 × 60 + 5 = 245).
		Play("set GameTime SetTime 245.6", "wait 0.1");
		Assert.Equal("displayText: shown \"04 : 05\"", Show("displayText"));
		// With 0.15 s left, 0.3 s of waiting runs the timer out.
		Play("set GameTime SetTime 0.15", "wait 0.3");
		Assert.Equal("GameCompleteText: shown \"Time's Up\"", Show("GameCompleteText"));
		Play("wait 3");
		Assert.Equal("TimesUpController: shown", Show("TimesUpController"));
		Assert.Equal(0.00001f, Time.timeScale);
	}

	[Fact]
	public void TimesUp_DoesNotComeWhilePaused ()
	{
		Level(1);
		// While paused, the 0.15 s left do not run out during 5 s of waiting, and no message is
		// shown.
		Play("send GamePlayController PauseClick", "set GameTime SetTime 0.15", "wait 5");
		Assert.Equal("TimesUpController: hidden", Show("TimesUpController"));
		Assert.Equal("GameCompleteText: hidden \"\"", Show("GameCompleteText"));
	}

	[Fact]
	public void PauseResumeRestartNextAndHome ()
	{
		Level(1);
		Play("send GamePlayController PauseClick");
		Assert.Equal("PauseController: shown", Show("PauseController"));
		Assert.Equal(0.00001f, Time.timeScale);
		Play("send GamePlayController ResumeClick");
		Assert.Equal("PauseController: hidden", Show("PauseController"));
		Assert.Equal(1, Time.timeScale);
		// Restart puts level 1's task count back to 2 from the 5 set here.
		Play("set Level1 NOOFDIGING 5", "send GamePlayController RestartClick");
		Assert.Equal("Level1.NOOFDIGING = 2", Show("Level1 NOOFDIGING"));
		// Next moves to level 2 and saves it as levelNo.
		Play("send GamePlayController NextClick");
		Assert.Equal("Level2: shown", Show("Level2"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelNo"));
		// Home prints the back-to-menu ad line and returns to the selection scene, not the main
		// menu.
		var output = Play("send GamePlayController HomeClick");
		Assert.Contains("Ad stand-in: back to menu screen", output);
		Assert.EndsWith("Scene SelectionScene", output.Trim());
	}

	[Fact]
	public void Next_OnTheLastLevel_StaysOnIt ()
	{
		// Level 9 is the last of the ten levels, so Next has nowhere further to go.
		Level(9);
		Play("send GamePlayController NextClick");
		Assert.Equal("Level9: shown", Show("Level9"));
		Assert.Equal(9, PlayerPrefs.GetInt("levelNo"));
	}

	[Fact]
	public void CameraButton_CyclesTheExcavatorsCameras_ThenAfterTheHandOverTheTrucks ()
	{
		Level(1);
		string seen = "";
		// Each click adds the command's printed output and the number of the excavator camera that
		// is on. Four clicks must give "132-".
		for (int click = 0; click < 4; click++)
			seen += Play("send GamePlayController CameraClick").Trim() + CameraOn("Ex");
		Assert.Equal("132-", seen);
		Play(HandOver);
		seen = "";
		for (int click = 0; click < 4; click++)
			seen += Play("send GamePlayController CameraClick").Trim() + CameraOn("Truck");
		Assert.Equal("123-", seen);
	}

	[Fact]
	public void Loader_LoadsForTenSecondsThenTheTruckIsDriven_TheUnloaderEmptiesItInTwelve ()
	{
		Level(1);
		var excavatorBody = GameObject.Find("ExcavatorBody").GetComponent<Animator>();
		var truckBody = GameObject.Find("DumTruckBody").GetComponent<Animator>();
		// LoadDirt keeps the excavator's DirLoad flag set for 10 s, and the unloader stays hidden
		// until then.
		Play("send GamePlayController LoadDirt", "wait 9.9");
		Assert.True(excavatorBody.GetBool("DirLoad"));
		Assert.Equal("Unloader: hidden", Show("Unloader"));
		// At 10 s the loader and its button hide, the unloader appears and the truck becomes the
		// driven car.
		Play("wait 0.1");
		Assert.False(excavatorBody.GetBool("DirLoad"));
		Assert.Equal("Loader: hidden", Show("Loader"));
		Assert.Equal("LoadDirButton: hidden", Show("LoadDirButton"));
		Assert.Equal("Unloader: shown", Show("Unloader"));
		Assert.Equal("MainCarSScript.CurrentCar = 0", Show("MainCarSScript CurrentCar"));
		// Unloading keeps the truck's EmptyTruck flag set for 12 s, then hides the unloader.
		Play("send GamePlayController UnloadDumbTruck", "wait 11.9");
		Assert.True(truckBody.GetBool("EmptyTruck"));
		Play("wait 0.1");
		Assert.False(truckBody.GetBool("EmptyTruck"));
		Assert.Equal("Unloader: hidden", Show("Unloader"));
	}

	[Fact]
	public void DestinationPoint_TheCarStoppedInItForTwoSecondsBringsTheDialogue_LeavingHidesIt ()
	{
		Level(1);
		// The 0.2 s of motion restarts the count. By the first check the car has been in the zone
		// 3.6 s but stopped only 1.9 s, so the dialogue is hidden, and 0.3 s more shows it.
		Play("enter DestinationPoint ExcavatorBody", "wait 1.5", "set Excavator velocity 0,0,2", "wait 0.2", "set Excavator velocity 0,0,0", "wait 1.9");
		Assert.Equal("Dialogue: hidden", Show("Dialogue"));
		Play("wait 0.3");
		Assert.Equal("Dialogue: shown", Show("Dialogue"));
		Play("exit DestinationPoint ExcavatorBody");
		Assert.Equal("Dialogue: hidden", Show("Dialogue"));
	}

	[Fact]
	public void SteeringArrows_TurnTheDrivenCarWhilePressed_TheTruckAfterTheHandOver ()
	{
		Level(1);
		// Holding the left arrow for 1 s turns the excavator to 339.8°, that is 20.2° to the left.
		Play("send LeftArrow ButtonPressed", "wait 1", "send LeftArrow ButtonReleased");
		string turned = Show("Excavator eulerAngles");
		Assert.Equal("Excavator.eulerAngles = (0.0, 339.8, 0.0)", turned);
		// Once released, a further second adds no turn.
		Play("wait 1");
		Assert.Equal(turned, Show("Excavator eulerAngles"));
		// CarMain sends the arrow input to Cars[CurrentCar], the truck after the hand-over. The
		// excavator keeps its angle while the truck turns 20.3° to the right.
		Play(HandOver, "send RightArrow ButtonPressed", "wait 1");
		Assert.Equal(turned, Show("Excavator eulerAngles"));
		Assert.Equal("DirtTruck.eulerAngles = (0.0, 20.3, 0.0)", Show("DirtTruck eulerAngles"));
	}

	[Fact]
	public void NavigationArrow_PointsAtTheDirtArea_ThenAtTheExit ()
	{
		Level(1);
		// Seen from the origin, level 1's dirt area at (4, 0, 13) lies at atan(4 / 13) ≈ 17.1°.
		Play("wait 0.1");
		Assert.Equal("Arrow.eulerAngles = (0.0, 17.1, 0.0)", Show("Arrow eulerAngles"));
		// After the hand-over the arrow turns to level 1's exit at (40, 0, 55): atan(40 / 55) ≈
		// 36.0°.
		Play(HandOver, "wait 0.1");
		Assert.Equal("Arrow.eulerAngles = (0.0, 36.0, 0.0)", Show("Arrow eulerAngles"));
	}
}
