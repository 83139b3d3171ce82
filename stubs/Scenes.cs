// Stand-in for the three scene files (MainMenu, SelectionScene, GamePlay): each scene's objects built in
// code, with the components, tags and field values that the scene file would hold. Objects are named after
// the fields that hold them; the sound clips are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Build (string scene)
	{
		if (scene == "MainMenu")
			Add<MainMenuUI>("MainMenuUI").GameSounds = Sounds();
		else if (scene == "SelectionScene")
			SelectionScene();
		else if (scene == "GamePlay")
			GamePlay();
		else
			throw new ArgumentException("no scene named " + scene);
	}

	static void SelectionScene ()
	{
		var ui = Add<SelectionUI>("SelectionUI");
		ui.GameSounds = Sounds();
		ui.Levels = new GameObject[10];
		for (int count = 0; count < 10; count++)
		{
			ui.Levels[count] = NewObject("Level" + count);
			NewObject("Lock" + count, ui.Levels[count]);
			NewObject("Selected" + count, ui.Levels[count]);
		}
		Wire(ui);
	}

	static void GamePlay ()
	{
		var gp = Add<GamePlayController>("GamePlayController");
		gp.GameSounds = Sounds();
		gp.GameTime = Add<Timer>("GameTime");
		Wire(gp.GameTime);

		var excavator = NewObject("Excavator", null, "Player");
		var truck = NewObject("DirtTruck", null, "truck");
		NewObject("TruckBackSideGlow", truck);
		Add<Animator>(NewObject("ExcavatorBody", excavator, "PlayerBodyMain"));
		Add<Animator>(NewObject("DumTruckBody", truck));
		excavator.AddComponent(typeof(Rigidbody));
		truck.AddComponent(typeof(Rigidbody));
		gp.MainCarSScript = Add<CarMain>("MainCarSScript");
		gp.MainCarSScript.Cars = new[] { Add<CarControl>(truck), Add<CarControl>(excavator) };
		gp.MainCarSScript.CurrentCar = 1;
		NewObject("DirtArea", null, "dirt");
		Add<DirtCollisionDetection>("ExcavatorHand").gPController = gp;
		Add<ExitPointCollsion>("ExitPoint").gPController = gp;
		Add<HelpColider1>("HelpColider1").gpController = gp;
		gp.ArrowHandler = Add<ArrowController>("Arrow");

		gp.helpController = Add<HelpController>("helpControllerObject");
		gp.helpController.gPController = gp;
		Wire(gp.helpController, gp.helpController.gameObject);

		var excavatorGearBox = NewObject("ExcavatorGearBox");
		foreach (var part in new[] { "ExcavatorHand", "ExcavatorArm", "ExcavatorFullArm", "ExcavatorBase" })
			Add<Slider>(part + "Slider", excavatorGearBox).value = part == "ExcavatorBase" ? 0 : 1;
		Add<Slider>("ExcavatorTruckSlider", NewObject("TruckGearBox")).value = 1;
		gp.MaxExcavatorHandAngle = 80;
		gp.MaxExcavatorArmAngle = 60;
		gp.MaxExcavatorFullArmAngle = 45;
		gp.MaxExcavatorBaseAngle = 180;
		gp.MaxExcavatorTruckAngle = 50;

		var driveGearBox = NewObject("DriveGearBox");
		foreach (var side in new[] { -1, 1 })
		{
			var arrow = Add<ArrowControl>(side < 0 ? "LeftArrow" : "RightArrow", driveGearBox);
			arrow.DestinValue = side;
			arrow.InputController = gp.MainCarSScript.gameObject;
		}

		Add<Text>("ExcavatorModeSwitchText", NewObject("ExcavatorModeSwitch")).text = "Lock\n&\nController Mode";
		Add<Text>("GameCompleteText");
		Add<Text>("ObjectiveText", Add<Animation>("ObjectiveController").gameObject);

		gp.Levels = new GameObject[10];
		for (int count = 0; count < 10; count++)
		{
			var level = Add<LevelInfo>("Level" + count);
			gp.Levels[count] = level.gameObject;
			level.JustDiging = count == 0;
			Wire(level, level.gameObject);
			level.LevelObjectiveText.text = count == 0 ? "Dig the dirt 2 times" : "Load the truck 2 times and take it to the exit";
			level.ExcavatorInfo.transform.position = new Vector3(10 * count, 0, 0);
			level.TruckInfo.transform.position = new Vector3(10 * count + 8, 0, 4);
			level.DirtAreaInfo.transform.position = new Vector3(10 * count - 6, 0, 12 + count);
			level.ExitPointInfo.transform.position = new Vector3(10 * count + 30, 0, 60 - 5 * count);
		}

		var destination = Add<DestinationPoint>("DestinationPoint");
		destination.type = DestinationPointType.ObjectiveTypeDirtLoad;
		destination.Dialogue = NewObject("Dialogue", destination.gameObject);
		destination.Dialogue.SetActive(false);

		Wire(gp);
	}

	static SoundController Sounds ()
	{
		var sounds = Add<SoundController>("GameSounds");
		sounds.ButtonAudioClip = new AudioClip { name = "ButtonClick" };
		sounds.SwitchButtonAudioClip = new AudioClip { name = "SwitchButton" };
		return sounds;
	}

	// Fills each empty GameObject, Transform or engine component field of the script with the object of the
	// field's name (below parent, where given), made where the scene has none yet. The game's own scripts are set above.
	static void Wire (Component script, GameObject parent = null)
	{
		foreach (var field in script.GetType().GetFields())
		{
			var type = field.FieldType;
			if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector), false) ||
				type != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(type) && type.Namespace?.StartsWith("UnityEngine") == true))
				continue;
			var o = GameObject.all.FirstOrDefault(g => g.name == field.Name && (parent == null || g.transform.parent == parent.transform)) ?? NewObject(field.Name, parent);
			field.SetValue(script, type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type));
		}
	}

	static GameObject NewObject (string name, GameObject parent = null, string tag = "Untagged") => new GameObject(name, parent) { tag = tag };

	static T Add<T> (GameObject o) where T : Component => (T)o.AddComponent(typeof(T));

	static T Add<T> (string name, GameObject parent = null) where T : Component => Add<T>(NewObject(name, parent));
}
