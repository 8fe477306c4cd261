// The host's scenes. Engine scenes are not written: each builder makes the objects a scene holds,
// named as the scripts look them up, with authored sizes (GUITextures 128 by 64 at a viewport
// position), colliders where rays must hit and the inspector fields filled; art and sound are
// blank placeholders.
using UnityEngine;

/// <summary>
/// Build is the host's buildScene hook: it turns a scene name into new objects, and each builder
/// only creates objects and fills fields.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Names match exactly except for the level families. Any MR3DLevel- prefix builds the car
	/// level, and Level followed by an integer, such as Level7, builds the touch bike; Levels fails
	/// that parse. vehicleselection builds nothing, and an unknown name only logs.
	/// </summary>
	public static void Build(string name)
	{
		int number;
		switch (name)
		{
			case "Menu": Menu(); break;
			case "settings": Settings(); break;
			case "levels": LevelRow(); break;
			case "levelselect": LevelSelect(); break;
			case "LoadingScene":
				Tex("Loading", 0, 0);
				Obj("loader").AddComponent<Loading>();
				break;
			case "LevelComplete":
				Results("scoretext", "Totalscore", "LCTitle", "sqbox");
				Obj("levelcomplete").AddComponent<textureAllign11>();
				break;
			case "gameWin":
				Results("ScoreText", "TotalText", "GWTitle", "Totalscore");
				Obj("gamewin").AddComponent<gamewin>();
				break;
			case "vehicleselection": break;
			case "bike": ButtonBike(); break;
			case "vehicle2d": Vehicle(); break;
			default:
				if (name.StartsWith("MR3DLevel-"))
					CarLevel();
				else if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out number))
					TouchBike();
				else
					Debug.Log("no scene " + name);
				break;
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to the parent.
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Tex(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, 0, parent);
		// The transform holds the viewport position, and the inset gives the 128 by 64 pixel size
		// from that corner.
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 128, 64);
		return go;
	}

	static GameObject Box(string name, float x, float y, float z, Vector3 size, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, z, parent);
		go.transform.localScale = size;
		// The collider is the box of localScale around the position, so size gives the box's full
		// extents.
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>An orthographic camera looking along +z; size is half the screen height in units.</summary>
	static GameObject Cam(float y, float size)
	{
		// At z -10 looking toward +z, rays from this camera meet boxes at z 0 first; objects at z
		// -1 have no collider and don't block them.
		GameObject go = Obj("Main Camera", 0, y, -10);
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	static WheelCollider Wheel(string name, float z, GameObject body)
	{
		// The centre sits 0.4 below the body, and the wheel counts as grounded within 0.3 + 0.4 =
		// 0.7 below it. On a body at height 0.9 the centre is at 0.5, which is 0.5 above the
		// ground's top at 0, so the wheel starts grounded.
		WheelCollider wheel = Obj(name, 0, -0.4f, z, body).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.3f;
		return wheel;
	}

	static void TouchButtons()
	{
		Tex("left", 0.02f, 0.05f);
		Tex("right", 0.15f, 0.05f);
		Tex("brake", 0.7f, 0.05f);
		Tex("accelerate", 0.85f, 0.05f);
		// Names match the lookups in multitouchdemo.Start; the x positions are viewport fractions.
		Obj("controls").AddComponent<multitouchdemo>();
	}

	static void Menu()
	{
		Obj("music").AddComponent<sounds>().SoundClip = new AudioClip { name = "music" };
		Obj("loadxml").AddComponent<LoadXML>();
		Obj("playgames").AddComponent<GSConfig>();
		Obj("webviews").AddComponent<WebViewTest>();
	}

	static void Settings()
	{
		foreach (string name in new[] { "dummymenu", "settingsBG", "settingsTitle", "soundicon", "home_button", "upgrade" })
			Tex(name, 0, 0);
		Obj("settings").AddComponent<setting>();
	}

	/// <summary>Levels: the row "Levels" pages along x, 12 units a level, three on the screen.</summary>
	static void LevelRow()
	{
		Cam(0, 10);
		// Levels parents the whole row, so moving it pages every level and lock together.
		GameObject row = Obj("Levels");
		for (int i = 1; i <= 10; i++)
		{
			// Level i sits at x = (i - 2) * 12: Level1 at -12, Level2 at 0, Level3 at 12.
			Box("Level" + i, (i - 2) * 12, 5, 0, new Vector3(4, 4, 1), row);
			// Level1 has no lock marker.
			if (i > 1)
				Obj("lock" + i, (i - 2) * 12, 5, -1, row);
		}
		Tex("home", 0.02f, 0.85f);
		Obj("levelmenu").AddComponent<Levels>();
	}

	/// <summary>selectedLevelData: two rows of five levels.</summary>
	static void LevelSelect()
	{
		Cam(0, 10);
		for (int i = 1; i <= 10; i++)
		{
			// Five columns at x -12, -6, 0, 6 and 12, and rows at y 3 and -3. Level7 falls in
			// column 1, so it gets x -6 and y -3.
			float x = ((i - 1) % 5 - 2) * 6, y = i <= 5 ? 3 : -3;
			Box("level" + i, x, y, 0, new Vector3(4, 4, 1));
			if (i > 1)
				Obj("lock" + i, x, y, -1);
		}
		Obj("levelselect").AddComponent<selectedLevelData>();
	}

	/// <summary>The level-complete and results screens share their textures.</summary>
	static void Results(params string[] own)
	{
		foreach (string name in own)
			Tex(name, 0, 0);
		foreach (string name in new[] { "lcombg", "Homebtn", "replay_btn", "playbutton", "Moregames", "LBoard", "Google", "Achivements", "ShareonFB", "starbox" })
			Tex(name, 0, 0);
		for (int i = 1; i <= 3; i++)
		{
			// Each star box and its star share a spot at viewport x 0.4, 0.5 or 0.6, with y 0.3.
			Tex("Lcstarbox" + i, 0.3f + 0.1f * i, 0.3f);
			Tex("LCstar" + i, 0.3f + 0.1f * i, 0.3f);
		}
	}

	/// <summary>MR3DLevel-N: the car with its rider on a long track along z.</summary>
	static void CarLevel()
	{
		// The ground is 20 wide and 2000 long, centred at the origin, so the track runs from z
		// -1000 to 1000.
		Box("ground", 0, -0.5f, 0, new Vector3(20, 1, 2000));
		GameObject car = Obj("car", 0, 0.9f, 0);
		car.AddComponent<Rigidbody>().mass = 1000;
		WheelCollider front = Wheel("front wheel", 1.2f, car);
		WheelCollider rear = Wheel("rear wheel", -1.2f, car);
		front.gameObject.AddComponent<tireCamSwitch>();
		Obj("front model").AddComponent<wheelalignment>().corresponding = front;
		Obj("rear model").AddComponent<wheelalignment>().corresponding = rear;
		GameObject rider = Obj("charwithanim", 0, 1, 0, car);
		rider.AddComponent<Animation>();
		Obj("head", 0, 0.8f, 0, rider).AddComponent<playerColDetect>();
		foreach (string dust in new[] { "Particle SystemDust_F", "Particle SystemDust_R", "Particle SystemDust2_F", "Particle SystemDust2_R" })
			Obj(dust, 0, -0.8f, 0, car).AddComponent<ParticleSystem>();
		Obj("TextOnFlip", 0.5f, 0.6f).AddComponent<GUIText>();
		Obj("FireWorks").AddComponent<ParticleSystem>();
		Obj("savePointText", 0.5f, 0.2f).AddComponent<GUIText>();
		// Same z, 300, as the DestinationPoint box below.
		Obj("destinationFlag", 0, 0, 300);
		GameObject pause = Tex("pauseScreen", 0, 0);
		pause.AddComponent<pauseScreen>();
		foreach (string button in new[] { "reset", "home", "Tgame", "closebutton", "pausetitle", "pause-1" })
			Tex(button, 0, 0, pause);
		TouchButtons();
		Cam(3, 5).AddComponent<camer>().car = car.transform;
		// Thin gates 0.2 deep across the track at z 50 to 350, in the order the car meets them.
		Box("circle", 0, 0.9f, 50, new Vector3(10, 1.8f, 0.2f));
		Box("active", 0, 0.9f, 75, new Vector3(10, 1.8f, 0.2f));
		Box("SavePoint", 0, 0.9f, 100, new Vector3(10, 1.8f, 0.2f));
		Box("SavePoint2", 0, 0.9f, 200, new Vector3(10, 1.8f, 0.2f));
		Box("DestinationPoint", 0, 0.9f, 300, new Vector3(10, 1.8f, 0.2f));
		Box("camTrigger", 0, 0.9f, 350, new Vector3(10, 1.8f, 0.2f));
		// The rock at z 400 gets a warning marker 3 units above it; dangerLight stays at the
		// origin.
		DangerAlert alert = Box("rock", 0, 0.5f, 400, new Vector3(2, 1, 2)).AddComponent<DangerAlert>();
		alert.refObject = Obj("warning", 0, 3, 400).transform;
		alert.dangerLight = Obj("dangerLight").transform;
		Obj("webviews").AddComponent<WebViewTest>();
		JControlledCar control = car.AddComponent<JControlledCar>();
		// Only the front wheel has front set, so only it steers; JCar's default rear drive powers
		// the other one.
		control.wheels = new[] { new WheelData { col = front, front = true }, new WheelData { col = rear } };
	}

	/// <summary>The bike's body, wheels and wheel models; the script is given its parts.</summary>
	static GameObject Bike(out WheelCollider front, out WheelCollider rear, out Transform frontModel, out Transform rearModel, out Transform com)
	{
		// Same ground as the car level; the bike weighs 200 against the car's 1000.
		Box("ground", 0, -0.5f, 0, new Vector3(20, 1, 2000));
		GameObject bike = Obj("bike", 0, 0.9f, 0);
		bike.AddComponent<Rigidbody>().mass = 200;
		// CoM sits 0.3 below the body; the wheel models are left unparented at the origin.
		com = Obj("CoM", 0, -0.3f, 0, bike).transform;
		front = Wheel("WheelF", 1, bike);
		rear = Wheel("WheelR", -1, bike);
		frontModel = Obj("WFmesh").transform;
		rearModel = Obj("WRmesh").transform;
		return bike;
	}

	/// <summary>Level1..Level10: the bike on the touch controls.</summary>
	static void TouchBike()
	{
		// The parts come back through the out parameters and are handed to the script's fields.
		newbike1 bike = Bike(out WheelCollider front, out WheelCollider rear, out Transform frontModel, out Transform rearModel, out Transform com).AddComponent<newbike1>();
		bike.WheelF = front;
		bike.WheelR = rear;
		bike.WFmesh = frontModel;
		bike.WRmesh = rearModel;
		bike.CoM = com;
		TouchButtons();
	}

	/// <summary>bike: the bike on its GUI buttons and keys, with the brake pad under the camera.</summary>
	static void ButtonBike()
	{
		newbikecopy bike = Bike(out WheelCollider front, out WheelCollider rear, out Transform frontModel, out Transform rearModel, out Transform com).AddComponent<newbikecopy>();
		bike.WheelF = front;
		bike.WheelR = rear;
		bike.WFmesh = frontModel;
		bike.WRmesh = rearModel;
		bike.CoM = com;
		Cam(0, 5);
		// The pad, one unit wide, sits at (3, -3), inside the camera's half height of 5 units.
		Box("pad", 3, -3, 0, Vector3.one).AddComponent<stop>();
	}

	/// <summary>vehicle2d: a body with two wheels, each with its rigidbody.</summary>
	static void Vehicle()
	{
		// This ground runs 2000 along x, since wheel torque about z rolls the vehicle along x; the
		// wheels sit at x -1 and 1.
		Box("ground", 0, -0.5f, 0, new Vector3(2000, 1, 20));
		GameObject body = Obj("vehicle", 0, 1, 0);
		Vehicle2D vehicle = body.AddComponent<Vehicle2D>();
		vehicle.COM = Obj("COM", 0, -0.2f, 0, body).transform;
		vehicle.tiltPower = 50;
		vehicle.torque = 100;
		body.AddComponent<Vehicle2DParts>().wheels = new[] { Obj("wheel1", -1, -0.5f, 0, body).AddComponent<Wheel2D>(), Obj("wheel2", 1, -0.5f, 0, body).AddComponent<Wheel2D>() };
		Obj("StartingPos", 0, 1, 0);
	}
}
