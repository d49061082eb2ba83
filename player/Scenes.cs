/*
 * Engine.Load clears the object list and then calls Build with a level index, and Build creates
 * that level's objects, setting script fields and button listeners by hand. Make, Add, Button and
 * Hidden are the helpers every builder uses. Each GameObject adds itself to Engine.objects when
 * constructed, so creating it is enough to put it in the scene. Objects passed to Hidden stay
 * listed, but Find, FindObjectOfType and the frame passes skip them. Awake and Start run only
 * after Build returns, so every field set here is in place before a script's first call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

// Builds each scene's objects in code, as the Unity scenes would hold them: only those that the scripts
// find by name, are handed in their fields, or that a player clicks.
public static class Scenes {
	public static void Build(int level)
	{
		// Only 0, 1 and 12 get their own scenes; every other index, including 2 to 11, gets the
		// same driving objects.
		if (level == 0)
			MainMenu();
		else if (level == 1)
			LevelSelection();
		else if (level == 12)
			Garage();
		else
			Driving();
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// This is set after the parent, so it is an offset: x=2 under a parent at x=10 gives a
		// position of (12, 0, 0).
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// This returns the component, not the object. The object's first component is always the
	/// RectTransform its constructor added.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	static Button Button(string name, UnityAction onClick, Transform parent = null, float x = 0)
	{
		// Only x is passed on, so every button sits at y and z zero relative to its parent.
		Button button = Add<Button>(name, parent, x);
		button.onClick.AddListener(onClick);
		return button;
	}

	static GameObject Hidden(GameObject go)
	{
		// This returns its argument so it can wrap a construction. Hiding a parent also hides its
		// children, because activeInHierarchy walks up the parents.
		go.SetActive(false);
		return go;
	}

	static void MainMenu()
	{
		MainMenuScene menu = Add<MainMenuScene>("Menu");
		menu.gameObject.AddComponent<AudioSource>();
		menu.spriterenderer = Add<Image>("Title");
		menu.ControllerCamera = Add<Camera>("ControllerCamera");
		menu.ExitDialoge = Hidden(Make("ExitDialoge"));
		menu.Mainmenu = Make("Mainmenu");
		string[] items = { "Play", "exit", "Yes", "No", "MoreApps" };
		for (int i = 0; i < items.Length; i++)
		{
			// These get Colliders rather than Buttons, so a click reaches them through
			// Physics.Raycast at the mouse position. They sit 2 apart on x with a scale of 1, so
			// the pointer must be within 0.5 of an item's x and y to hit it.
			Add<Collider>(items[i], menu.Mainmenu.transform, i * 2);
		}
		Button("Garage", menu.Gotgarage, menu.Mainmenu.transform).gameObject.AddComponent<Image>();
		// Mainmenu is hidden only after its children are added, so Play, exit and the rest cannot
		// be found or hit until a script activates it.
		Hidden(menu.Mainmenu);
		Button("Rate us", menu.Button_Rateus);
	}

	static void LevelSelection()
	{
		LevelSelectionScript selection = Add<LevelSelectionScript>("LevelSelection");
		selection.gameObject.AddComponent<AudioSource>();
		selection.Screen1 = Make("Screen1");
		// Screen2 starts at the same x as Rightp, and Leftp mirrors it on the left.
		selection.Screen2 = Make("Screen2", null, 800);
		selection.Leftp = Make("Leftp", null, -800);
		selection.centerp = Make("centerp");
		selection.Rightp = Make("Rightp", null, 800);
		selection.locks = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			// This copy gives each lambda its own index. A lambda that captured i itself would
			// share the one loop variable and see 10 on every button.
			int level = i;
			// Buttons Level1 to Level5 go on Screen1 and the rest on Screen2, at 100 times i%5.
			// For example, Level7 (i=6) sits at local x 100, which is world x 900 under Screen2.
			Button button = Button("Level" + (i + 1), () => selection.CheckLevelIslocked(level), (i < 5 ? selection.Screen1 : selection.Screen2).transform, i % 5 * 100);
			selection.locks[i] = Hidden(Make("Lock" + (i + 1), button.transform)).transform;
		}
		selection.Left = Button("Left", selection.LeftPosition).gameObject;
		selection.Right = Hidden(Button("Right", selection.RightPosition).gameObject);
		Button("Select", selection.Select);
		selection.BackButton = Button("Back", selection.Back).gameObject;
		selection.Loading = Hidden(Make("Loading"));
	}

	static void Garage()
	{
		GunSelection garage = Add<GunSelection>("GunSelection");
		garage.gameObject.AddComponent<AudioSource>();
		Add<Camera>("Main Camera");
		// Guns and BodyRenders are the same array, so filling Guns below also fills BodyRenders.
		garage.Guns = garage.BodyRenders = new GameObject[3];
		garage.Specs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			garage.Guns[i] = Add<Renderer>("Bus" + (i + 1), null, i * 10).gameObject;
			garage.Specs[i] = Make("Specs" + (i + 1));
			// Only Specs1 starts active, to match the first bus.
			garage.Specs[i].SetActive(i == 0);
		}
		garage.Locked = Hidden(Make("Locked"));
		garage.buyButton = Button("Buy", garage.BuyButton).gameObject;
		garage.CashyouHave = Add<Text>("Cash");
		garage.CarPrice = Add<Text>("Price");
		Button("Right", garage.RightButtonClicked);
		Button("Left", garage.LeftButtonClick);
		Button("Select", garage.SelectButton);
		Button("Back", garage.BackButton);
		garage.UpgradeButton = Button("Upgrades", garage.UpgradepanalShow).gameObject;
		garage.UpgradePanal = Make("UpgradePanel", null, 0, 474);
		Button("Upgrade", garage.UpgradeCar, garage.UpgradePanal.transform);
		Button("Close", garage.HidePanal, garage.UpgradePanal.transform);
	}

	static void Driving()
	{
		// The object is named Main Camera because Timer and parking find GameController by that
		// name, and Camera.main finds its camera the same way.
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		GameController game = camera.AddComponent<GameController>();
		Add<Light>("Lights");
		Add<Rotation>("Windmill", null, 30, 0, 50);

		GameManager manager = Add<GameManager>("GameManager");
		manager.gameObject.AddComponent<AudioSource>();
		manager.ObjectiveImages = new Sprite[] { new Sprite { name = "Objective1" }, new Sprite { name = "Objective2" } };
		manager.completedObjective = Hidden(Add<Image>("CompletedObjective").gameObject);
		manager.NextObjective = Hidden(Add<Image>("NextObjective").gameObject);
		Text milage = Add<Text>("Milage");

		game.PauseButton = Button("Pause", game.PauseGame).gameObject;
		game.PauseDialoge = Make("PauseDialog");
		Button("Resume", game.ResumeGame, game.PauseDialoge.transform);
		Button("Restart", game.RestartGame, game.PauseDialoge.transform);
		Button("Main menu", game.MainMenuButton, game.PauseDialoge.transform);
		Hidden(game.PauseDialoge);

		game.GameControls = Make("Controls");
		Transform controls = game.GameControls.transform;
		EventTrigger race = Add<EventTrigger>("Race", controls), brake = Add<EventTrigger>("HandBrake", controls);
		EventTrigger left = Add<EventTrigger>("Left", controls), right = Add<EventTrigger>("Right", controls);
		Button gear = Add<Button>("Gear", controls);
		Sprite forward = new Sprite { name = "Forward" }, reverse = new Sprite { name = "Reverse" };
		Image gearImage = gear.gameObject.AddComponent<Image>();
		gearImage.sprite = forward;
		game.Lights = Add<Button>("Headlights", controls);

		game.GameOverDialoge = Make("GameOverDialog");
		Transform dialog = game.GameOverDialoge.transform;
		game.TimeGameOver = Add<Text>("Time", dialog).gameObject;
		game.ScoreGameOver = Add<Text>("Score", dialog).gameObject;
		game.GameOverImage = Add<Image>("GameOverImage", dialog).gameObject;
		game.text = Add<Text>("Task", dialog);
		game.Nextbutton = Button("Next", game.NextButton, dialog).gameObject;
		Button("Restart", game.RestartGame, dialog);
		Button("Main menu", game.MainMenuButton, dialog);
		Hidden(game.GameOverDialoge);
		game.GameOver = new Sprite { name = "Failed" };

		// parking moves on to the next stop when its bus comes within 5 units. A bus at z 56 is 4
		// from Stop1, so it counts as reached.
		Transform[] stops = { Make("Stop1", null, 0, 0, 60).transform, Make("Stop2", null, 0, 0, 120).transform };
		game.Cars = new GameObject[3];
		// All three buses share one set of controls, and each adds its own listeners.
		// UnityEvent.Invoke does not check whether a bus is active, so one Race press calls
		// RacePressed on all three, in bus order.
		for (int i = 0; i < 3; i++)
		{
			GameObject bus = game.Cars[i] = Make("Bus" + (i + 1));
			CarControllerV2 car = bus.AddComponent<CarControllerV2>();
			// Every parking component gets the same array of stops, and every MilageCalculator
			// gets the same Milage Text.
			bus.AddComponent<parking>().objectives = stops;
			bus.AddComponent<MilageCalculator>().text = milage;
			Make("Pivot", bus.transform, 0, 2);
			Add<Light>("Headlight", bus.transform, 0, 1, 2).enabled = false;
			Inputmanager input = bus.AddComponent<Inputmanager>();
			input.car = car;
			input.Left = left.gameObject;
			input.Right = right.gameObject;
			input.GearRenderer = gearImage;
			input.ForwardGear = forward;
			input.ReverseGear = reverse;
			race.pointerDown.AddListener(input.RacePressed);
			race.pointerUp.AddListener(input.RaceUp);
			brake.pointerDown.AddListener(input.HandBrakePressed);
			brake.pointerUp.AddListener(input.HandBrakeUp);
			left.pointerDown.AddListener(input.LeftPressed);
			left.pointerUp.AddListener(input.SteerReset);
			right.pointerDown.AddListener(input.RightPressed);
			right.pointerUp.AddListener(input.SteerReset);
			gear.onClick.AddListener(input.GearPressed);
		}
	}
}
