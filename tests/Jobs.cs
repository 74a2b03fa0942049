// One test a job (shared/design.md, "The jobs"), each through a level from the example's builder.
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs
{
	[Fact]
	public void MainMenuShowsTheLevelOrItsLockAndStepsOnlyWithinUnlockedLevels()
	{
		Game.Launch();
		// With no saved progress the menu shows Level_1, with its number in a rich-text size tag.
		// The two transparentButton entries step back (index 0) and forward (index 1), as the
		// presses below show.
		Assert.Contains(Engine.Drawn, r => r.Text.Contains(">1</size>"));
		Assert.Equal(2, Game.Drawn("transparentButton").Length);

		// Stepping forward past the unlocked range still loads Level_2, but only in locked form,
		// and Play must not start it.
		Game.Press("transparentButton", 1);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Single(Game.Drawn("levelLocked"));
		Game.Press("playButton");
		Assert.False(Game.Gui.play);

		// A second step forward from the locked level leaves levelNr at 2, so stepping goes at
		// most one level past the unlocked range.
		Game.Press("transparentButton", 1);
		Assert.Equal(2, Game.Score.levelNr);
		Game.Press("transparentButton", 0);
		Assert.Equal("Level_1", Application.loadedLevelName);

		// ContinueStory leaves the level as it is; only Play on the unlocked Level_1 starts the
		// game.
		Game.Press("ContinueStory");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Game.Press("playButton");
		Assert.True(Game.Gui.play);
	}

	[Fact]
	public void RemoveAdsMenuStaysUnpaidAndGoesBack()
	{
		Game.Launch();
		// GameObject.Find sees only objects active in the hierarchy, so null means the play menu
		// is hidden while the remove-ads menu is open.
		Game.Press("AdsFree");
		Assert.True(GUIScript.showAdMenu);
		Assert.Null(GameObject.Find("playGUI"));

		Game.Press("RemoveAds");
		Game.Press("RestoreTrans");
		Assert.Contains("removeads not bought", Game.Printed);
		Assert.Contains("no purchases to restore", Game.Printed);
		Assert.False(AndroidPurchases.HasPurchased("removeads"));
		Assert.Single(Game.Drawn("RemoveAds"));

		Game.Press("MenuBack");
		Assert.False(GUIScript.showAdMenu);
		Assert.Single(Game.Drawn("AdsFree"));
		Assert.NotNull(GameObject.Find("playGUI"));
	}

	[Fact]
	public void PlayDropsTheDiverWhoThenSwimsWhileOxygenAndClockRunDown()
	{
		// This is level 2 with levels below 21 saved as unlocked, so no lock blocks Play. Before
		// Play the clock sits at x = -5; the test expects it at 0 once the diver is swimming.
		Game.Launch(2, 21);
		Assert.Equal(-5f, GameObject.Find("_ClockGUI").transform.position.x);
		Game.Press("playButton");
		// Play stops the pirate boss's animation and drops a jimmyFall clone; top records where
		// the fall starts.
		Assert.False(GameObject.Find("char_pirate_boss").animation.isPlaying);
		Assert.Equal("jimmyFall(Clone)", Game.Diver.name);
		float top = Game.Diver.position.y;

		// The fall covers 5.5 to 6.1 units in 0.96 s. By about 2.06 s the swim-right clone has
		// replaced it.
		Engine.Run(0.96f);
		Assert.InRange(top - Game.Diver.position.y, 5.5f, 6.1f);
		Engine.Run(1.1f);
		Assert.Equal("jimmySwimR(Clone)", Game.Diver.name);
		Assert.InRange(Game.Diver.localScale.x, 0.85f, 1f);
		Assert.Equal(238, Game.Oxygen.time);
		Assert.InRange(Game.Oxygen.oxygen, 94, 97);

		Assert.Equal(3, Game.Drawn("InimaGUI").Length);
		// Oxygen.time counts seconds, and 238 = 3 × 60 + 58, so the clock label reads 3:58. The
		// drawn oxygen number must match the live value.
		Assert.True(Game.Shows(">3:58<") && Game.Shows(">" + Game.Oxygen.oxygen + "<"));
		Assert.Equal(0f, GameObject.Find("_ClockGUI").transform.position.x);
		// The clock's pixelInset comes from screen fractions: on the 1080×1920 screen that is x
		// 734.4, y 1695.36, 270 wide and 153.6 high.
		Assert.Equal(new Rect(Screen.width * 0.68f, Screen.height * 0.883f, Screen.width * 0.25f, Screen.height * 0.08f), GameObject.Find("_ClockGUI").GetComponent<GUITexture>().pixelInset);
		Assert.Null(GameObject.Find("playGUI"));
		Assert.Null(GameObject.Find("levelGUI"));
		// The texture name is read before and after half a second, so the clock face must change
		// while time runs.
		string clock = GameObject.Find("_ClockGUI").GetComponent<GUITexture>().texture.name;
		Engine.Run(0.5f);
		Assert.NotEqual(clock, GameObject.Find("_ClockGUI").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void DiverSwimsTowardTheFingerAndTheCameraFollows()
	{
		// Steer maps each world target through Game.ScreenPoint, which uses a 42-unit depth and a
		// 30° half-angle, so the finger follows the moving camera.
		Game.Dive();
		Vector3 start = Game.Diver.position;
		// A target 6 units left and 3 below turns the diver to the swim-left clone. In 0.5 s he
		// covers 2.5 to 3.2 units toward it, and the camera stays within 0.2 of him in y.
		Vector3 target = start + new Vector3(-6f, -3f, 0f);
		Game.Steer(target, 0.5f);
		Assert.Equal("jimmySwimL(Clone)", Game.Diver.name);
		Assert.True(Game.Character.swimL && !Game.Character.swimR);
		Assert.InRange((Game.Diver.position - start).magnitude, 2.5f, 3.2f);
		Assert.True(Game.Diver.position.x < start.x && Game.Diver.position.y < start.y);
		Assert.InRange(Camera.main.transform.position.y - Game.Diver.position.y, -0.2f, 0.2f);
		Engine.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("touch"));

		// Screen points count from the top-left of 1080×1920. (700, 500) creates one marker at z =
		// -9. Moving to (300, 1500), left of the 540 centre and below the 960 middle, moves that
		// marker left of x = 0 and below the camera.
		Engine.FingerDown(700f, 500f);
		Engine.Frame();
		Transform marker = GameObject.FindGameObjectsWithTag("touch").Single().transform;
		Assert.Equal(-9f, marker.position.z, 3);
		Engine.FingerDown(300f, 1500f);
		Engine.Frame();
		Assert.True(marker.position.x < 0f && marker.position.y < Camera.main.transform.position.y);
		Engine.FingerUp();
		Engine.Run(0.1f);

		// One short steer straight up is enough to change the diver's rotation.
		Quaternion before = Game.Diver.rotation;
		Game.Steer(Game.Diver.position + new Vector3(0f, 2.2f, 0f), 0.02f);
		Assert.NotEqual(before.eulerAngles, Game.Diver.rotation.eulerAngles);

		// Steering toward x = -15 ends once touch is disabled. The diver must halt between -12.8
		// and -12.1 and get touch back within half a second.
		Game.Steer(new Vector3(-15f, Game.Diver.position.y, 0f), 5f, () => !Game.Character.enableTouch);
		Assert.InRange(Game.Diver.position.x, -12.8f, -12.1f);
		Engine.Run(0.5f);
		Assert.True(Game.Character.enableTouch);
	}

	[Fact]
	public void BubblesGiveOxygenUpToAHundredAndABigOneTrapsTheDiver()
	{
		Game.Dive();
		EnemyCreator creator = Game.Get<EnemyCreator>("_EnemyCreator");
		// Each bubble prefab is spawned on the diver. The small one adds 2 (50 → 52) and the
		// medium one 4 (52 → 56). Both are then destroyed, which the stub's == reports as equal to
		// null.
		Game.Oxygen.oxygen = 50;
		Object small = Object.Instantiate(creator.bubbles[0], Game.Diver.position, Quaternion.identity);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(52, Game.Oxygen.oxygen);
		Object medium = Object.Instantiate(creator.bubbles[1], Game.Diver.position, Quaternion.identity);
		Engine.Run(0.04f);
		Assert.Equal(56, Game.Oxygen.oxygen);
		Assert.True(small == null && medium == null);

		// From 99 the big bubble only reaches 100, so oxygen is capped. It also traps the diver
		// with touch off, and while trapped he rises 1.5 to 2.5 units in a second.
		Game.Oxygen.oxygen = 99;
		Object big = Object.Instantiate(creator.bubbles[2], Game.Diver.position, Quaternion.identity);
		Engine.Run(0.06f);
		Assert.Equal(100, Game.Oxygen.oxygen);
		Assert.True(Game.Character.bubbleTrap);
		Assert.False(Game.Character.enableTouch);
		float y = Game.Diver.position.y;
		Engine.Run(1f);
		Assert.InRange(Game.Diver.position.y - y, 1.5f, 2.5f);

		// A tap frees him, destroys the big bubble and leaves at least one breath clone.
		Game.Tap(540f, 1500f);
		Assert.False(Game.Character.bubbleTrap);
		Assert.True(Game.Character.enableTouch);
		Assert.True(big == null);
		Assert.NotEmpty(Game.Named("breath(Clone)"));
	}

	[Fact]
	public void MineTakesItsDamageExplodesAndRests()
	{
		Game.Dive(5);
		GameObject mine = GameObject.Find("mine");
		// The level 5 mine costs 15 oxygen (60 − 15 = 45) and makes one explosion. Swimming away
		// to (0, -14) and back onto it costs nothing more and adds no second explosion.
		Game.Oxygen.oxygen = 60;
		Game.Place(mine.transform.position);
		Assert.Equal(60 - 15, Game.Oxygen.oxygen);
		Assert.Single(Game.Named("explosion(Clone)"));

		Game.Place(new Vector3(0f, -14f, 0f));
		Game.Place(mine.transform.position);
		Assert.Equal(45, Game.Oxygen.oxygen);
		Assert.Single(Game.Named("explosion(Clone)"));
	}

	[Fact]
	public void ProximityMineFliesAtTheDiverAndCostsALife()
	{
		Game.Dive();
		Transform mine = GameObject.Find("proxMine").transform;
		Vector3 at = mine.position;
		// The diver is placed 3.5 right of and 1 below the proximity mine, which moves right and
		// down toward him. Within 0.5 s it hits, costs a life and is gone.
		Game.Place(at + new Vector3(3.5f, -1f, 0f));
		Engine.Run(0.2f);
		Assert.True(mine.position.x > at.x && mine.position.y < at.y);
		Engine.Run(0.3f);
		Assert.Equal(2, Game.Score.lifeNrs);
		Assert.Null(GameObject.Find("proxMine"));
		// Just after the hit the diver's z is 8; 0.1 s later it is back at the -8 that Place sets.
		Assert.Equal(8f, Game.Diver.position.z);
		Engine.Run(0.1f);
		Assert.Equal(-8f, Game.Diver.position.z);

		// On a fresh level 2 the mine's Radius child is deactivated so it cannot chase. Yet once
		// put at (-12.6, -27) it is gone after a single frame.
		Game.Launch(2, 21);
		Transform second = GameObject.Find("proxMine").transform;
		second.FindChild("Radius").gameObject.SetActive(false);
		second.position = new Vector3(-12.6f, -27f, -8f);
		Engine.Frame();
		Assert.Null(GameObject.Find("proxMine"));
	}

	[Fact]
	public void SharkHuntsABiteCostsALifeAndOffScreenItRests()
	{
		Game.Dive();
		Vector3 at = GameObject.Find("shark").transform.position;
		// With the diver 4 units left of the shark, the level shows one sharkEatL object that
		// moves left toward him and bites within 1.3 s.
		Game.Place(at + new Vector3(-4f, 0f, 0f));
		GameObject hunter = GameObject.FindGameObjectsWithTag("sharkEatL").Single();
		Engine.Run(0.3f);
		Assert.True(hunter.transform.position.x < at.x);
		Engine.Run(1f);
		Assert.Equal(2, Game.Score.lifeNrs);

		// Setting the try counters of both the bot and its radius to maxAtackNr uses up the hunts.
		// Near the diver, the shark falls back to a single swimming object with no eating one.
		SharkController bot = hunter.transform.FindChild("bot").GetComponent<SharkController>();
		bot.nrOfHuntTry = bot.radius.nrOfHuntTry = bot.maxAtackNr;
		hunter.transform.position = new Vector3(-11.5f, at.y, -8f);
		Game.Place(new Vector3(-8f, at.y, 0f));
		Engine.Run(0.1f);
		Assert.Single(Engine.Scene(), go => go.name.StartsWith("shark"));
		Assert.Single(GameObject.FindGameObjectsWithTag("sharkSwimL"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("sharkEatL"));

		Transform swimmer = GameObject.FindGameObjectsWithTag("sharkSwimL").Single().transform;
		// A diver 40 units above is out of view, since half the view is 42 · tan 30° ≈ 24.2 units
		// high. The swimmer's bot child is then deactivated and its try count reset to 0.
		Game.Place(swimmer.position + new Vector3(0f, 40f, 0f));
		Engine.Run(0.1f);
		Assert.False(swimmer.FindChild("bot").gameObject.activeSelf);
		Assert.Equal(0, swimmer.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry);
	}

	[Fact]
	public void AnglerAttacksTheDiverInItsRadiusAndABiteCostsALife()
	{
		Game.Dive();
		Transform angler = GameObject.Find("angler").transform;
		Vector3 at = angler.position;
		// Placed 3 right and 1 above the angler, the diver is inside its radius. It moves up and
		// right toward him and bites within 0.7 s.
		Game.Place(at + new Vector3(3f, 1f, 0f));
		Engine.Run(0.2f);
		Assert.True(angler.position.x > at.x && angler.position.y > at.y);
		Engine.Run(0.5f);
		Assert.Equal(2, Game.Score.lifeNrs);
	}

	[Fact]
	public void OxygenBottleGivesFiftyAndFiveGemsBuyALife()
	{
		Game.Dive();
		GameObject[] gems = Game.Named("diamant");
		Assert.Equal(5, gems.Length);
		// Each of the five gems is steered to until the stub's == finds it destroyed. Five gems
		// buy one life: coinCount returns to 0 and lifeNrs reaches 4.
		foreach (GameObject gem in gems) Game.Steer(gem.transform.position, 5f, () => gem == null);
		Assert.Equal(0, Game.Score.coinCount);
		Assert.Equal(4, Game.Score.lifeNrs);

		// The bottle adds 50 (40 → 90) and is removed.
		Game.Oxygen.oxygen = 40;
		Game.Place(GameObject.Find("butelie").transform.position);
		Assert.Equal(90, Game.Oxygen.oxygen);
		Assert.Null(GameObject.Find("butelie"));
	}

	[Fact]
	public void PearlSpawnsTheChasingBossAndTheShipWinsTheLevel()
	{
		Game.Dive(2);
		// On level 2, (0, -58) is the pearl spot: the ship records the pearl, the getPearl sound
		// plays and the boss appears at (0, -68, -9). That Assert.Equal goes through the stub's
		// tolerant Vector3.Equals.
		Game.Place(new Vector3(0f, -58f, 0f));
		Assert.True(GameObject.Find("env_pirate_ship_parent").GetComponent<ShipController>().pearlGeted);
		Assert.Contains("sound getPearl", Game.Printed);
		Transform boss = GameObject.Find("boss").transform;
		Assert.Equal(new Vector3(0f, -68f, -9f), boss.position);
		// In one second the boss climbs about 4 units, to between -64.2 and -63.8.
		Engine.Run(1f);
		Assert.InRange(boss.position.y, -64.2f, -63.8f);

		// (-4.4, 6.5) reaches the ship. The level is won, the diver idles, the boss stops and
		// oxygen no longer drops.
		Game.Place(new Vector3(-4.4f, 6.5f, 0f));
		Assert.True(Game.Gui.win);
		Assert.Equal("jimmyIdle(Clone)", Game.Diver.name);
		Assert.False(boss.GetComponent<BossController>().startMove);
		int oxygen = Game.Oxygen.oxygen, time = Game.Oxygen.time;
		Engine.Run(1f);
		Assert.Equal(oxygen, Game.Oxygen.oxygen);
		// NextLevel is not drawn within 1 s but is after 2.1 s, along with the score (oxygen +
		// time) × 3. For example, oxygen 80 and time 230 show 310 x and = 930.
		Assert.Empty(Game.Drawn("NextLevel"));
		Engine.Run(1.1f);
		Assert.Equal((oxygen + time) * 3, Game.Gui.score);
		Assert.True(Game.Shows(">" + (oxygen + time) + " x <") && Game.Shows("> = " + Game.Gui.score + "<"));

		// NextLevel loads Level_3 and leaves saved progress at 21 rather than lowering it to 3.
		Game.Press("NextLevel");
		Assert.Equal("Level_3", Application.loadedLevelName);
		Assert.Equal(3, Game.Score.levelNr);
		Assert.Equal(21, PlayerPrefs.GetInt("savedLevel"));

		// Winning level 20 shows the no-more-levels text and no NextLevel button.
		Game.Dive(20);
		Game.Win();
		Assert.True(Game.Shows("More Levels Comming Soon!"));
		Assert.Empty(Game.Drawn("NextLevel"));
	}

	[Fact]
	public void WhenOxygenRunsOutTheDiverDiesSinksAndTheLevelCanRestart()
	{
		Game.Dive();
		// From oxygen 2 the diver dies within 0.5 s, and the jimmyDead clone sinks 0.9 to 1.1
		// units in the next second.
		Game.Oxygen.oxygen = 2;
		Engine.Run(0.5f);
		Assert.Equal(0, Game.Oxygen.oxygen);
		Assert.Equal("jimmyDead(Clone)", Game.Diver.name);
		Assert.True(Game.Character.jimmyIsDead);
		Assert.Contains("sound jimmyDie", Game.Printed);
		float y = Game.Diver.position.y;
		Engine.Run(1f);
		Assert.InRange(y - Game.Diver.position.y, 0.9f, 1.1f);
		// Game over is still absent after 1.5 s of running but drawn after 2.5 s. The score panel
		// then sits at x = 0 and no pause button is drawn.
		Assert.False(Game.Shows("Game over!"));
		Engine.Run(1f);
		Assert.True(Game.Shows("Game over!"));
		Assert.Equal(0f, GameObject.Find("_ScoreGUI").transform.position.x);
		Assert.Empty(Game.Drawn("pauseGUI"));

		// Restart reloads Level_2 with a new GUIScript instance, which NotSame checks against the
		// one kept from before.
		GUIScript before = Game.Gui;
		Game.Press("RestartButton");
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.NotSame(before, Game.Gui);
		Assert.Single(Game.Drawn("playButton"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeSoundRestartAndExit()
	{
		Game.Dive();
		// Pausing sets timeScale to 0. Time.Advance multiplies each frame's time by it, so two
		// seconds of frames give deltaTime 0 and oxygen holds.
		Game.Press("pauseGUI");
		Assert.True(Game.Gui.isPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, GameObject.Find("_PauseGUI").transform.position.x);
		int oxygen = Game.Oxygen.oxygen;
		Engine.Run(2f);
		Assert.Equal(oxygen, Game.Oxygen.oxygen);

		// The button drawn as soundOn mutes (volume 0) and soundOff unmutes. Pause-menu
		// transparentButton 0 then resumes, and oxygen falls again.
		Game.Press("soundOn");
		Assert.Equal(0f, AudioListener.volume);
		Game.Press("soundOff");
		Assert.Equal(1f, AudioListener.volume);
		Game.Press("transparentButton", 0);
		Assert.False(Game.Gui.isPaused);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(1f);
		Assert.True(Game.Oxygen.oxygen < oxygen);

		// Escape also pauses. Pause-menu transparentButton 1 then restarts the level with time
		// running and the play menu shown.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Game.Gui.isPaused);
		Engine.Frame();
		Game.Press("transparentButton", 1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Single(Game.Drawn("playButton"));

		Game.Press("playButton");
		Engine.Run(1.1f);
		Game.Press("pauseGUI");
		Game.Press("transparentButton", 2);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TutorialShowsItsFiveStepsInOrder()
	{
		// Launch clears showTutorial, yet Level_1 shows the tutorial after the fall. Step 1
		// freezes time and hides the pause button, and OK leads through step 2 back to timeScale
		// 1.
		Game.Launch();
		Game.Press("playButton");
		Engine.Run(1.1f);
		Assert.Single(Game.Drawn("1_hello"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Game.Drawn("pauseGUI"));
		Game.Press("okButton");
		Assert.Single(Game.Drawn("2_swim"));
		Game.Press("okButton");
		Assert.Equal(1f, Time.timeScale);

		// Three seconds later the tutorial's big bubble has trapped the diver. Step 3 holds
		// bubbleKiller at speed 0 until a tap frees him.
		Engine.Run(3f);
		Assert.True(Game.Character.bubbleTrap);
		Assert.Single(Game.Drawn("3_bigBubble"));
		Assert.Equal(0f, GameObject.Find("bubbleKiller").GetComponent<BubbleController>().speed);
		Game.Tap(540f, 1500f);
		Assert.True(GameObject.Find("_Tutorial").GetComponent<TutorialScript>().passed3);

		// Placing the diver at (0, -40) brings step 4, and at the pearl spot (0, -58) step 5. OK
		// on step 5 ends the tutorial.
		Game.Place(new Vector3(0f, -40f, 0f));
		Engine.Frame();
		Assert.Single(Game.Drawn("4_showPearl"));
		Game.Press("okButton");
		Game.Place(new Vector3(0f, -58f, 0f));
		Engine.Frame();
		Assert.Single(Game.Drawn("5_showBoss"));
		Game.Press("okButton");
		Assert.False(TutorialScript.showTutorial);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheLevelsDifficultyReachesEnemiesOxygenAndTheFishSpawner()
	{
		Game.Launch(5, 21);
		// The DificultyScript values must reach the bot and Radius children of the angler and
		// shark, the proximity mine's Radius and the oxygen timer. On level 5, anglerSpeed is 3.5,
		// mine damage is 15 and nrOfFish is 6.
		DificultyScript dificulty = Game.Get<DificultyScript>("_DificultyLevel");
		foreach (string part in new string[] { "bot", "Radius" })
		{
			Assert.Equal(dificulty.anglerSpeed, GameObject.Find("angler").transform.FindChild(part).GetComponent<AnglerController>().speed);
			Assert.Equal(dificulty.sharkSpeed, GameObject.Find("shark").transform.FindChild(part).GetComponent<SharkController>().speed);
		}
		Assert.Equal(3.5f, dificulty.anglerSpeed);
		Assert.Equal(15, GameObject.Find("mine").GetComponent<MineController>().damage);
		Assert.Equal(dificulty.proxmineSpeed, GameObject.Find("proxMine").transform.FindChild("Radius").GetComponent<ProxMineController>().speed);
		Assert.Equal(dificulty.timeOxygenLost, Game.Oxygen.timeOxygenLost);
		Assert.Equal(6, Game.Get<EnemyCreator>("_EnemyCreator").nrOfFish);
	}

	[Fact]
	public void FishAndBubblesSpawnTheLightPulsesTheWavesSwayAndTheGemTurnsInView()
	{
		Game.Launch(2, 21);
		Light light = GameObject.Find("light").GetComponent<Light>();
		// Without pressing Play, 2.1 s on level 2 spawns one fishA clone between y -70 and -13,
		// one fishB clone and one bubble clone. It also changes the light's intensity and moves
		// the waves. The gem's animation stops once the diver is placed at (0, -45).
		float intensity = light.intensity, waves = GameObject.Find("waves").transform.position.x;
		Assert.True(GameObject.Find("diamant").animation.isPlaying);
		Engine.Run(2.1f);
		GameObject fish = Game.Named("fishA(Clone)").Single();
		Assert.InRange(fish.transform.position.y, -70f, -13f);
		Assert.Single(Game.Named("fishB(Clone)"));
		Assert.Single(Engine.Scene(), go => go.name.StartsWith("bubble") && go.name.EndsWith("(Clone)"));
		Assert.NotEqual(intensity, light.intensity);
		Assert.NotEqual(waves, GameObject.Find("waves").transform.position.x);

		Game.Press("playButton");
		Engine.Run(1.1f);
		Game.Place(new Vector3(0f, -45f, 0f));
		Assert.False(GameObject.Find("diamant").animation.isPlaying);
	}

	static void DieAndRestart()
	{
		// From oxygen 1 the diver dies, and 2.2 s is enough for Game over and its RestartButton to
		// be drawn. Play and 1.1 s then leave him swimming again.
		Game.Oxygen.oxygen = 1;
		Engine.Run(2.2f);
		Game.Press("RestartButton");
		Game.Press("playButton");
		Engine.Run(1.1f);
	}

	[Fact]
	public void AdsShowEverySecondDeathFromLevelTwoEveryThirdFromLevelFourAndOnNextLevelFromThree()
	{
		// Launch replaces Engine.Out and zeroes both interstitial counters, so printed text and
		// death counts start over with each Dive. On level 2 the first death shows no ad and the
		// second an AdMob interstitial. Going from level 2 on to Level_3 prints a RevMob popup.
		Game.Dive(2);
		DieAndRestart();
		Assert.DoesNotContain("ad:", Game.Printed);
		DieAndRestart();
		Assert.Contains("ad: AdMob interstitial", Game.Printed);
		Game.Win();
		Game.Press("NextLevel");
		Assert.Contains("RevMob popup", Game.Printed);

		// On level 4 the first two deaths print no RevMob fullscreen ad; the third does.
		Game.Dive(4);
		DieAndRestart();
		DieAndRestart();
		Assert.DoesNotContain("RevMob fullscreen for", Game.Printed);
		DieAndRestart();
		Assert.Contains("RevMob fullscreen for", Game.Printed);

		// While removeads counts as bought, the AdsFree button is gone and no ad: line is printed
		// for three deaths and a next level. Launch does not reset the purchase record, so finally
		// takes it back for the other tests.
		AndroidPurchases.RecordTestPurchase("removeads", true);
		try
		{
			Game.Dive(4);
			Assert.Empty(Game.Drawn("AdsFree"));
			for (int i = 0; i < 3; i++) DieAndRestart();
			Game.Win();
			Game.Press("NextLevel");
			Assert.DoesNotContain("ad:", Game.Printed);
		}
		finally
		{
			AndroidPurchases.RecordTestPurchase("removeads", false);
		}
	}

	[Fact]
	public void EachLevelPlaysItsTrackTheScoreObjectStaysOneAndProgressIsSaved()
	{
		// A temporary file holds the prefs. This launch opens level 2 with levels below 3 unlocked
		// and plays track2 from the score object's AudioSource.
		string prefs = System.IO.Path.GetTempFileName();
		Game.Launch(2, 3, prefs);
		Assert.Contains("sound track2", Game.Printed);
		ScoreScript score = Game.Score;
		// Stepping to Level_3 keeps the same ScoreScript and only one scoreObj-tagged object; only
		// its clip changes, to track3 and later back to track2.
		Game.Press("transparentButton", 1);
		Assert.Equal("track3", score.GetComponent<AudioSource>().clip.name);
		Assert.Same(score, Game.Score);
		Assert.Single(GameObject.FindGameObjectsWithTag("scoreObj"));

		Game.Press("transparentButton", 0);
		Assert.Equal("track2", score.GetComponent<AudioSource>().clip.name);
		Game.Press("playButton");
		Engine.Run(1.1f);
		// Winning level 2 and going on switches to track3. A new launch on Level_1 with the same
		// file then finds lockedLevel 4 from the progress stored there.
		Game.Win();
		Game.Press("NextLevel");
		Assert.Equal("track3", score.GetComponent<AudioSource>().clip.name);
		Game.Launch(1, 0, prefs);
		Assert.Equal(4, Game.Score.lockedLevel);
		System.IO.File.Delete(prefs);
	}
}
