// The example's level builder: it does the part of Unity's scenes, making for Level_N the objects
// that the game's scripts find by name and tag, with their scripts, inspector values and the
// prefabs they instantiate. Clips, textures and models are blank placeholders with names.
using System;
using UnityEngine;

public static class Levels
{
	// The diver's model rotation, as CharacterController gives it.
	static readonly Quaternion diverRotation = Quaternion.Euler(-90f, -180f, -8f);

	/// <summary>Builds Level_1 .. Level_20; Engine.SetLevelBuilder hands it to LoadLevel.</summary>
	public static void Build(string level)
	{
		int n;
		string[] parts = level.Split('_');
		if (parts.Length != 2 || parts[0] != "Level" || !int.TryParse(parts[1], out n) || n < 1 || n > 20)
			throw new ArgumentException("no level " + level + ": the levels are Level_1 .. Level_20");

		Transform explosion = Prefab(Make("explosion", "Untagged", 0f, 0f));

		GameObject character = Make("_CharacterCtrl", "Untagged", 0f, 0f);
		CharacterController controller = character.AddComponent<CharacterController>();
		character.AddComponent<Oxygen>();
		character.AddComponent<systemScore>();
		character.AddComponent<AudioSource>();
		controller.jimmyIdle = Diver("jimmyIdle");
		controller.jimmyFall = Diver("jimmyFall");
		controller.jimmySwimL = Diver("jimmySwimL");
		controller.jimmySwimR = Diver("jimmySwimR");
		controller.jimmyBubbleL = Diver("jimmyBubbleL");
		controller.jimmyBubbleR = Diver("jimmyBubbleR");
		controller.jimmyDead = Diver("jimmyDead");
		controller.plus2 = Prefab(Make("plus2", "Untagged", 0f, 0f));
		controller.plus4 = Prefab(Make("plus4", "Untagged", 0f, 0f));
		controller.plus6 = Prefab(Make("plus6", "Untagged", 0f, 0f));
		controller.bubbleInSound = Clip("bubbleIn");
		controller.bubbleOutSound = Clip("bubbleOut");
		controller.bubbleMSound = Clip("bubbleM");
		controller.bubbleSSound = Clip("bubbleS");
		controller.jimmyDieSound = Clip("jimmyDie");
		controller.getPearlSound = Clip("getPearl");
		controller.respawn = Clip("respawn");

		GameObject camera = Make("_Main Camera", "MainCamera", 0f, 6.1f, -50f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraCtrl>();

		GameObject creator = Make("_EnemyCreator", "Untagged", 0f, 0f);
		EnemyCreator enemies = creator.AddComponent<EnemyCreator>();
		enemies.fishA = Prefab(Make("fishA", "Untagged", 0f, 0f));
		enemies.fishB = Prefab(Make("fishB", "Untagged", 0f, 0f));
		GameObject touch = Make("touchPoint", "touch", 0f, 0f);
		Circle(touch, 0.3f, true);
		enemies.touchPoint = Prefab(touch);
		enemies.bubbles = new Transform[] { Bubble("bubbleS", "bubbleS", 0.5f, 2f), Bubble("bubbleM", "bubbleM", 0.7f, 2f), Bubble("bubbleL", "bubbleL", 1.5f, 2f), Bubble("breath", "Untagged", 0f, 3f) };

		GameObject gui = Make("_GUI", "Untagged", 0f, 0f);
		GUIScript guiScript = gui.AddComponent<GUIScript>();
		gui.AddComponent<AudioSource>();
		guiScript.fontGUI = new GUISkin { name = "fontGUI" };
		guiScript.playTexture = new Texture2D { name = "play" };
		guiScript.clickSound = Clip("click");
		guiScript.winSound = Clip("win");

		GameObject score = Make("_ScoreObj", "scoreObj", 0f, 0f);
		score.AddComponent<ScoreScript>();
		score.AddComponent<AudioSource>();
		SoundScript sound = score.AddComponent<SoundScript>();
		for (int i = 0; i < 20; i++) sound.levelsSound[i] = Clip("track" + (i + 1));

		DificultyScript dificulty = Make("_DificultyLevel", "Untagged", 0f, 0f).AddComponent<DificultyScript>();
		dificulty.anglerSpeed = 3f + 0.1f * n;
		dificulty.sharkSpeed = 3f + 0.1f * n;
		dificulty.mineDamage = 10 + n;
		dificulty.proxmineSpeed = 6f + 0.1f * n;
		dificulty.timeOxygenLost = 0.5f - 0.01f * n;
		dificulty.nrOfFish = 5 + n / 4;

		Texture clockNormal = new Texture2D { name = "clockNormal" };
		ClockGUIScript clock = Hud("_ClockGUI", "clock", -5f, clockNormal).AddComponent<ClockGUIScript>();
		clock.clockNormal = clockNormal;
		clock.clockRed = new Texture2D { name = "clockRed" };
		Hud("_O2GUI", "butelieO2", -5f, new Texture2D { name = "oxygenBar" });
		Hud("_DiamantGUI", "diamantGUI", -5f, new Texture2D { name = "diamant" });
		Hud("_ScoreGUI", "scoreGUI", -5f, new Texture2D { name = "score" });
		Hud("_PauseGUI", "pauseGUI", -5f, new Texture2D { name = "pause" });
		Hud("playGUI", "playGUI", 0f, new Texture2D { name = "playMenu" });
		Hud("abyssGUI", "abyssGUI", 0f, new Texture2D { name = "abyss" });
		Hud("levelGUI", "levelGUI", 0f, new Texture2D { name = "level" });

		Circle(Make("_WaterCollider", "Untagged", 0f, 14f), 0.5f, true);
		Make("char_pirate_boss", "Untagged", -2.5f, 7f).AddComponent<Animation>();
		GameObject ship = Make("env_pirate_ship_parent", "Untagged", -4.4f, 6.5f);
		ship.AddComponent<ShipController>();
		Circle(ship, 2.5f, true);

		// Along the way down from the ship to the pearl, within the walls at x -13 and 13.
		GameObject bottle = Make("butelie", "Untagged", -5f, -8f);
		butelieOxygen oxygenBottle = bottle.AddComponent<butelieOxygen>();
		oxygenBottle.plus50 = Prefab(Make("plus50", "Untagged", 0f, 0f));
		oxygenBottle.oxygenbottle = Clip("oxygenBottle");
		bottle.AddComponent<AudioSource>();
		Circle(bottle, 0.7f, false);

		// Five gems, enough to buy a life, clear of the mine's, the proximity mine's, the shark's and the angler's reach.
		foreach (Vector2 at in new Vector2[] { new Vector2(5f, -14f), new Vector2(6f, -24f), new Vector2(0f, -35f), new Vector2(2f, -44f), new Vector2(0f, -52f) })
		{
			GameObject gem = Make("diamant", "Untagged", at.x, at.y);
			diamantScript gemScript = gem.AddComponent<diamantScript>();
			gemScript.diamond = true;
			gemScript.diamant = Clip("diamant");
			gemScript.viataSound = Clip("viata");
			gem.AddComponent<AudioSource>();
			gem.AddComponent<Animation>();
			Circle(gem, 0.7f, false);
		}

		GameObject mine = Make("mine", "mine", 3f, -20f);
		MineController mineScript = mine.AddComponent<MineController>();
		mineScript.explosion = explosion;
		mineScript.minus10 = Prefab(Make("minus10", "Untagged", 0f, 0f));
		Circle(mine, 0.8f, true);

		GameObject proxMine = Make("proxMine", "proxmine", -5f, -27f);
		proxMine.AddComponent<ProxMineController>().explosion = explosion;
		Circle(proxMine, 0.6f, true);
		GameObject proxRadius = Child(proxMine, "Radius", "radius");
		proxRadius.AddComponent<ProxMineController>().explosion = explosion;
		Circle(proxRadius, 4f, true);

		Transform[] sharks = { Prefab(Shark("sharkSwimL")), Prefab(Shark("sharkSwimR")), Prefab(Shark("sharkEatL")), Prefab(Shark("sharkEatR")) };
		GameObject shark = Shark("sharkSwimL");
		shark.transform.position = new Vector3(8f, -34f, -8f);
		foreach (Transform prefab in new Transform[] { sharks[0], sharks[1], sharks[2], sharks[3], shark.transform })
		{
			foreach (string part in new string[] { "bot", "Radius" })
			{
				SharkController s = prefab.FindChild(part).GetComponent<SharkController>();
				s.sharkSwimL = sharks[0];
				s.sharkSwimR = sharks[1];
				s.sharkEatL = sharks[2];
				s.sharkEatR = sharks[3];
			}
		}

		GameObject angler = Make("angler", "anglerSwimL", -6f, -44f);
		GameObject anglerBot = Child(angler, "bot", "Untagged");
		anglerBot.AddComponent<AnglerController>();
		Circle(anglerBot, 0.8f, false);
		GameObject anglerRadius = Child(angler, "Radius", "radius");
		anglerRadius.AddComponent<AnglerController>();
		Circle(anglerRadius, 4f, true);

		GameObject pearl = Make("Pearl", "Untagged", 0f, -58f);
		GameObject boss = Make("boss", "Untagged", 0f, 0f);
		boss.AddComponent<BossController>();
		Circle(boss, 1.2f, false);
		pearl.AddComponent<PearlController>().boss = Prefab(boss);
		Circle(pearl, 1f, true);
		Make("perlamica", "Untagged", 0f, -62f).AddComponent<fundulApei>();
		Make("PesteBalon", "Untagged", 6f, -50f).AddComponent<PesteBalonPos>();

		Circle(Make("wall", "wall", -1013f, -30f), 1000f, false);
		Circle(Make("wallR", "wallR", 1013f, -30f), 1000f, false);

		GameObject lightObject = Make("light", "Untagged", 0f, -30f);
		lightObject.AddComponent<Light>();
		LightEffect pulse = lightObject.AddComponent<LightEffect>();
		pulse.lightMin = 0.5f;
		pulse.lightMax = 1.5f;
		pulse.durata = 0.5f;
		Make("waves", "Untagged", 0f, 8f).AddComponent<WavesScript>();

		if (n == 1)
		{
			GameObject tutorial = Make("_Tutorial", "Untagged", 0f, 0f);
			tutorial.AddComponent<TutorialScript>().fontGUI = guiScript.fontGUI;
			tutorial.AddComponent<AudioSource>().clip = Clip("click");
			pearl.AddComponent<ShowPearlTutorial>();
			GameObject bubbleKiller = Make("bubbleKiller", "bubbleL", 2f, -10f);
			bubbleKiller.AddComponent<BubbleController>().speed = 0.5f;
			Circle(bubbleKiller, 1.5f, true);
		}
		else
		{
			Make("AdmobMIRETRAInterstitialObject", "Untagged", 0f, 0f).AddComponent<AdmobMIRETRA_Interstitial>();
		}
	}

	static GameObject Make(string name, string tag, float x, float y, float z = -8f)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Child(GameObject parent, string name, string tag)
	{
		GameObject go = Make(name, tag, 0f, 0f);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static void Circle(GameObject go, float radius, bool trigger)
	{
		Collider2D c = go.AddComponent<Collider2D>();
		c.radius = radius;
		c.isTrigger = trigger;
	}

	static Transform Prefab(GameObject go)
	{
		return Engine.Prefab(go).transform;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static GameObject Hud(string name, string tag, float x, Texture texture)
	{
		GameObject go = Make(name, tag, x, 0f, 0f);
		go.AddComponent<GUITexture>().texture = texture;
		go.AddComponent<PositionAndDimensionScript>();
		go.AddComponent<ConditionalDisplayScript>();
		return go;
	}

	/// <summary>A diver model: its body (none for the dead one, who only sinks), and the triggers that turn it when the touch marker enters them.</summary>
	static Transform Diver(string name)
	{
		GameObject go = Make(name, "Jimmy", 0f, 0f, 0f);
		go.AddComponent<PlayerMecanism>();
		if (name != "jimmyDead") Circle(go, 0.8f, false);
		Direction(go, "DirectionOrz", 3f, 0f);
		Direction(go, "DirectionOrz", -3f, 0f);
		Direction(go, "DirectionUp", 0f, 3f);
		Direction(go, "DirectionDown", 0f, -3f);
		return Prefab(go);
	}

	static void Direction(GameObject diver, string name, float x, float y)
	{
		GameObject go = Child(diver, name, "Untagged");
		go.transform.localPosition = Quaternion.Inverse(diverRotation) * new Vector3(x, y, 0f);
		go.AddComponent<CharacterDirScript>();
		Circle(go, 1f, true);
	}

	/// <summary>A shark: bot bites, Radius senses the diver, body turns both off out of view.</summary>
	static GameObject Shark(string tag)
	{
		GameObject root = Make("shark", tag, 0f, 0f);
		GameObject bot = Child(root, "bot", "Untagged");
		Circle(bot, 1.2f, false);
		GameObject radius = Child(root, "Radius", "radius");
		Circle(radius, 5f, true);
		Child(root, "body", "Untagged").AddComponent<OnVisibleEnable>();
		SharkController botScript = bot.AddComponent<SharkController>();
		SharkController radiusScript = radius.AddComponent<SharkController>();
		botScript.bot = radiusScript.bot = botScript;
		botScript.radius = radiusScript.radius = radiusScript;
		return root;
	}

	static Transform Bubble(string name, string tag, float radius, float speed)
	{
		GameObject go = Make(name, tag, 0f, 0f);
		go.AddComponent<BubbleController>().speed = speed;
		if (radius > 0f) Circle(go, radius, true);
		return Prefab(go);
	}
}
