// The scenes in build order, built in code with what their scripts look up or are given. The art
// is blank named textures. The code loads "TrackSelection" after the menus and has no script for
// it, so the ride is put there; level_2 is the same ride with its own GUI, cameras and riders.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// The order of these calls is the build order, so LoadLevel(0) is "Splash", 4 is
		// "TrackSelection" and 5 is "level_2".
		Host.AddScene("Splash", Splash);
		Host.AddScene("SplashScreens", SplashScreens);
		Host.AddScene("MenuScene", MenuScene);
		// This scene gets only a Menu script, with no camera and no textures.
		Host.AddScene("menuSceneTest", () => Make("Menu").AddComponent<Menu>());
		Host.AddScene("TrackSelection", () => Ride(false));
		Host.AddScene("level_2", () => Ride(true));
		Host.AddScene("test", Test);
		Host.AddScene("iTween", Samples);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static Texture2D Art(string name)
	{
		// The size is never used; the texture's name is all that GUI buttons and the screen text
		// show.
		var t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}

	static GameObject Image(string name, bool shown, float x = 0, float y = 0)
	{
		var o = Make(name, x, y);
		var image = o.AddComponent<GUITexture>();
		// The texture takes the lower-cased name, so the "Pause" image is clicked and shown as
		// "pause".
		image.texture = Art(name.ToLower());
		image.enabled = shown;
		return o;
	}

	static GameObject Text(string name, string text)
	{
		var o = Make(name);
		var label = o.AddComponent<GUIText>();
		label.text = text;
		label.fontSize = 21;
		// Every HUD text starts disabled and appears on screen only once a script enables it.
		label.enabled = false;
		return o;
	}

	static GameObject Camera(string name, float x = 0, float y = 0, float z = 0)
	{
		var o = Make(name, x, y, z);
		// The tag is what Camera.main looks for. Among live cameras it returns the first one
		// tagged MainCamera.
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
		return o;
	}

	static GameObject Solid(string name, float x, float y, float z, Vector3 size)
	{
		var o = Make(name, x, y, z);
		o.AddComponent<MeshRenderer>();
		// The box is centred on the object and takes the full size. The bike at z 22.5 with size
		// (1,1,2) spans z 21.5 to 23.5.
		o.AddComponent<Collider>().size = size;
		return o;
	}

	static void Splash()
	{
		Camera("Main Camera");
		var splash = Make("Splash").AddComponent<Splash>();
		splash.CompanyLogo = Image("CompanyLogo", true);
		splash.GameLogo = Image("GameLogo", true);
	}

	static void SplashScreens()
	{
		Camera("Main Camera");
		var o = Make("Splash");
		o.AddComponent<AudioSource>();
		var splash = o.AddComponent<SplashScreens>();
		// Both logos sit at (0.5, 1.5) and start shown.
		splash.micLogo = Image("micLogo", true, 0.5f, 1.5f);
		splash.teamLogo = Image("teamLogo", true, 0.5f, 1.5f);
		// The team logo has its own AudioSource, apart from the one on the Splash object.
		splash.teamLogo.AddComponent<AudioSource>();
	}

	static void MenuScene()
	{
		Camera("Main Camera");
		var menu = Make("Menu").AddComponent<Menu2D_>();
		menu.pauseTexture = Image("Pause", false);
		menu.soundOnTexture = Art("sound on");
		menu.soundOffTexture = Art("sound off");
	}

	// The bike rides up z from 22.5 in the middle one of three lanes; cars come in 147.5 ahead of
	// it and coins 77.5 ahead.
	static void Ride(bool level2)
	{
		var camera = Camera("Main Camera", 0, 3, 28);
		var bike = Solid("Character", 0, 0.5f, 22.5f, new Vector3(1, 1, 2));
		camera.AddComponent<SmoothLookAt>().target = bike.transform;
		Make("FrontWheel", 0, 0.3f, 23.2f, bike).AddComponent<rotateWheel>();
		Make("BackWheel", 0, 0.3f, 21.8f, bike).AddComponent<rotateWheel>();
		var flames = Make("Flames", 0, 0.5f, 21, bike);
		flames.SetActive(false);
		var distance = Text("DistanceText", "0 mi");
		var speed = Text("SpeedText", "0 MpH");
		var increasing = Text("SpeedIncreasingText", "Speed Increasing");
		var nearMiss = Text("NearMissText", "Near Miss: 0");
		var tutorial = Image("Tutorial", false);
		var pause = Image("Pause", false);
		var coinIcon = Image("CoinIcon", false);
		Make("Honk1").AddComponent<AudioSource>();
		Make("Honk2").AddComponent<AudioSource>();
		Make("Honk3").AddComponent<AudioSource>();

		// Host.Prefab takes the car out of the scene. It is never run or hit, only copied by
		// Instantiate.
		var car = Host.Prefab(Solid("Car", 0, 0, 0, new Vector3(1.5f, 1.5f, 4)));
		var traffic = car.AddComponent<TrafficMovement>();
		traffic.speed = 0.4f;
		traffic.nearX = 3.5f;
		traffic.nearZ = 2;
		traffic.closeText = nearMiss;
		var coin = Host.Prefab(Solid("Coin", 0, 0, 0, new Vector3(1, 1, 1)));
		coin.AddComponent<CoinRotate>();
		coin.AddComponent<ReSpawnCoins>();
		var lanes = Make("TrafficManager");
		var coinLanes = Make("CoinManager");
		for (int lane = -1; lane <= 1; lane++)
		{
			// The lanes sit at x -3, 0 and 3. TrafficManager places each car at
			// Movement.distanceTravelled + 170.
			var cars = Make("Lane" + lane, lane * 3, 0.5f, 170, lanes).AddComponent<TrafficManager>();
			cars.car = car;
			// Host calls Start only on enabled scripts, so no car or coin spawns until a script
			// enables these managers.
			cars.enabled = false;
			var coins = Make("CoinLane" + lane, lane * 3, 0.5f, 100, coinLanes).AddComponent<CoinManager>();
			coins.coin = coin;
			coins.enabled = false;
		}

		var movement = bike.AddComponent<Movement>();
		movement.rotationAngle = 30;
		movement.turnSpeedLimit = 0.3f;
		movement.bikeSpeed = 0.8f;
		movement.mainCamera = camera.transform;
		movement.trafficManager = lanes.transform;
		movement.coinManager = coinLanes.transform;
		movement.distanceTravelledText = distance;
		movement.speedText = speed;
		movement.speedIncreasingText = increasing;
		movement.controls = Movement.controlType.none;
		// Flames start inactive; BikeManager's boost shows them for three seconds.
		bike.AddComponent<BikeManager>().flames = flames;
		bike.AddComponent<CollisionDetect>();
		bike.AddComponent<EndCrash>();
		var data = bike.AddComponent<BikeData>();
		data.TextCoin = coinIcon;
		data.TextDistance = distance;
		data.TextSpeed = speed;

		var menu = Make("Menu").AddComponent<Menu2D>();
		menu.logoText = Make("Logo", 0, 0, 0, camera);
		menu.nosTexture = Art("nos");
		menu.distanceTravelledText = distance;
		menu.speedText = speed;
		menu.nearMissText = nearMiss;
		menu.tutorialTexture = tutorial;
		menu.pauseTexture = pause;
		menu.coinTexture = coinIcon;
		menu.soundOnTexture = Art("sound on");
		menu.soundOffTexture = Art("sound off");
		Make("Sound").AddComponent<CheckSoundOnOff>();

		// TrackSelection stops here with IngameGUI. level_2 goes on with CameraGUI, a ragdoll, a
		// chase camera, rails and two riders.
		if (!level2)
		{
			var gui = Make("GUI").AddComponent<IngameGUI>();
			gui.distanceTravelledText = distance;
			gui.nearMissText = nearMiss;
			gui.speedText = speed;
			gui.pauseTexture = pause;
			gui.flames = flames;
			gui.coinTexture = coinIcon;
			gui.endCoinTexture = Art("coin");
			return;
		}
		var end = Make("GUI").AddComponent<CameraGUI>();
		end.Tutorial_1 = tutorial;
		end.pause = pause;
		end.Nos = Art("nos");
		end.distanceTravelledText = distance;
		end.speedText = speed;
		end.speedIncreasing = increasing;
		end.Distance = Image("DistanceIcon", true);
		end.flame = flames;
		end.endCoinTexture = Art("coin");
		var ragdoll = Make("Ragdoll");
		// The ragdoll stays inactive until _EnableRagdoll moves it to the bike after the crash.
		ragdoll.SetActive(false);
		bike.AddComponent<_EnableRagdoll>().ragdoll = ragdoll;
		// The chase camera is not tagged MainCamera, so Camera.main still returns the camera made
		// first.
		var chase = Make("Chase Camera", 0, 5, 7.5f);
		chase.AddComponent<Camera>();
		var follow = chase.AddComponent<PlayerCamera>();
		follow.target = bike.transform;
		follow.changgtarget = ragdoll.transform;
		// side takes -1 then 1: rails at x -8 and 8, riders at x -5 and 5.
		for (int side = -1; side <= 1; side += 2)
		{
			var rail = Make(side < 0 ? "RailLeft" : "RailRight", side * 8, 0.5f, 20000);
			rail.tag = "rail";
			// Centred at z 20000 with length 40000, each rail's box spans z 0 to 40000.
			rail.AddComponent<Collider>().size = new Vector3(1, 4, 40000);
			var rider = Make(side < 0 ? "Rider1" : "Rider2", side * 5, 0.5f, 30).AddComponent<AI>();
			rider.speed = 1;
			rider.turnSpeed = 0.05f;
		}
	}

	// A bike turned to ride along x, rolling about its way, with a camera 20 ahead.
	static void Test()
	{
		var bike = Make("Bike");
		// A 90-degree turn about y makes the bike face along x.
		bike.transform.rotation = Quaternion.Euler(0, 90, 0);
		bike.AddComponent<Move2>();
		bike.AddComponent<test_BIke_rotation>().bike_rotation = bike.transform;
		var camera = Camera("Main Camera");
		camera.AddComponent<CameraFollowPlayer>().player = bike;
	}

	static void Samples()
	{
		Camera("Main Camera", 0, 0, -10);
		Make("MoveCube").AddComponent<MoveSample>();
		Make("RotateCube", 3, 0, 0).AddComponent<RotateSample>();
		Make("Info").AddComponent<SampleInfo>();
		var panel = Make("Panel").AddComponent<AnimatingUnityGUI>();
		// Both objects become templates that are not live. The separate Object1 made last is the
		// only live object tagged Object1; none is live with the tag Object2.
		panel.Object1 = Host.Prefab(Make("Object1"));
		panel.Object2 = Host.Prefab(Make("Object2"));
		panel.Object1.tag = "Object1";
		panel.Object2.tag = "Object2";
		Make("Object1").tag = "Object1";
	}
}
