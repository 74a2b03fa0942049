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
		Assert.Contains(Engine.Drawn, r => r.Text.Contains(">1</size>"));
		Assert.Equal(2, Game.Drawn("transparentButton").Length);

		Game.Press("transparentButton", 1);
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Single(Game.Drawn("levelLocked"));
		Game.Press("playButton");
		Assert.False(Game.Gui.play);

		Game.Press("transparentButton", 1);
		Assert.Equal(2, Game.Score.levelNr);
		Game.Press("transparentButton", 0);
		Assert.Equal("Level_1", Application.loadedLevelName);

		Game.Press("ContinueStory");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Game.Press("playButton");
		Assert.True(Game.Gui.play);
	}

	[Fact]
	public void RemoveAdsMenuStaysUnpaidAndGoesBack()
	{
		Game.Launch();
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
		Game.Launch(2, 21);
		Assert.Equal(-5f, GameObject.Find("_ClockGUI").transform.position.x);
		Game.Press("playButton");
		Assert.False(GameObject.Find("char_pirate_boss").animation.isPlaying);
		Assert.Equal("jimmyFall(Clone)", Game.Diver.name);
		float top = Game.Diver.position.y;

		Engine.Run(0.96f);
		Assert.InRange(top - Game.Diver.position.y, 5.5f, 6.1f);
		Engine.Run(1.1f);
		Assert.Equal("jimmySwimR(Clone)", Game.Diver.name);
		Assert.InRange(Game.Diver.localScale.x, 0.85f, 1f);
		Assert.Equal(238, Game.Oxygen.time);
		Assert.InRange(Game.Oxygen.oxygen, 94, 97);

		Assert.Equal(3, Game.Drawn("InimaGUI").Length);
		Assert.True(Game.Shows(">3:58<") && Game.Shows(">" + Game.Oxygen.oxygen + "<"));
		Assert.Equal(0f, GameObject.Find("_ClockGUI").transform.position.x);
		Assert.Equal(new Rect(Screen.width * 0.68f, Screen.height * 0.883f, Screen.width * 0.25f, Screen.height * 0.08f), GameObject.Find("_ClockGUI").GetComponent<GUITexture>().pixelInset);
		Assert.Null(GameObject.Find("playGUI"));
		Assert.Null(GameObject.Find("levelGUI"));
		string clock = GameObject.Find("_ClockGUI").GetComponent<GUITexture>().texture.name;
		Engine.Run(0.5f);
		Assert.NotEqual(clock, GameObject.Find("_ClockGUI").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void DiverSwimsTowardTheFingerAndTheCameraFollows()
	{
		Game.Dive();
		Vector3 start = Game.Diver.position;
		Vector3 target = start + new Vector3(-6f, -3f, 0f);
		Game.Steer(target, 0.5f);
		Assert.Equal("jimmySwimL(Clone)", Game.Diver.name);
		Assert.True(Game.Character.swimL && !Game.Character.swimR);
		Assert.InRange((Game.Diver.position - start).magnitude, 2.5f, 3.2f);
		Assert.True(Game.Diver.position.x < start.x && Game.Diver.position.y < start.y);
		Assert.InRange(Camera.main.transform.position.y - Game.Diver.position.y, -0.2f, 0.2f);
		Engine.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("touch"));

		Engine.FingerDown(700f, 500f);
		Engine.Frame();
		Transform marker = GameObject.FindGameObjectsWithTag("touch").Single().transform;
		Assert.Equal(-9f, marker.position.z, 3);
		Engine.FingerDown(300f, 1500f);
		Engine.Frame();
		Assert.True(marker.position.x < 0f && marker.position.y < Camera.main.transform.position.y);
		Engine.FingerUp();
		Engine.Run(0.1f);

		Quaternion before = Game.Diver.rotation;
		Game.Steer(Game.Diver.position + new Vector3(0f, 2.2f, 0f), 0.02f);
		Assert.NotEqual(before.eulerAngles, Game.Diver.rotation.eulerAngles);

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
		Game.Oxygen.oxygen = 50;
		Object small = Object.Instantiate(creator.bubbles[0], Game.Diver.position, Quaternion.identity);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(52, Game.Oxygen.oxygen);
		Object medium = Object.Instantiate(creator.bubbles[1], Game.Diver.position, Quaternion.identity);
		Engine.Run(0.04f);
		Assert.Equal(56, Game.Oxygen.oxygen);
		Assert.True(small == null && medium == null);

		Game.Oxygen.oxygen = 99;
		Object big = Object.Instantiate(creator.bubbles[2], Game.Diver.position, Quaternion.identity);
		Engine.Run(0.06f);
		Assert.Equal(100, Game.Oxygen.oxygen);
		Assert.True(Game.Character.bubbleTrap);
		Assert.False(Game.Character.enableTouch);
		float y = Game.Diver.position.y;
		Engine.Run(1f);
		Assert.InRange(Game.Diver.position.y - y, 1.5f, 2.5f);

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
		Game.Place(at + new Vector3(3.5f, -1f, 0f));
		Engine.Run(0.2f);
		Assert.True(mine.position.x > at.x && mine.position.y < at.y);
		Engine.Run(0.3f);
		Assert.Equal(2, Game.Score.lifeNrs);
		Assert.Null(GameObject.Find("proxMine"));
		Assert.Equal(8f, Game.Diver.position.z);
		Engine.Run(0.1f);
		Assert.Equal(-8f, Game.Diver.position.z);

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
		Game.Place(at + new Vector3(-4f, 0f, 0f));
		GameObject hunter = GameObject.FindGameObjectsWithTag("sharkEatL").Single();
		Engine.Run(0.3f);
		Assert.True(hunter.transform.position.x < at.x);
		Engine.Run(1f);
		Assert.Equal(2, Game.Score.lifeNrs);

		SharkController bot = hunter.transform.FindChild("bot").GetComponent<SharkController>();
		bot.nrOfHuntTry = bot.maxAtackNr + 1;
		Engine.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("sharkSwimL"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("sharkEatL"));

		Transform swimmer = GameObject.FindGameObjectsWithTag("sharkSwimL").Single().transform;
		Game.Place(swimmer.position + new Vector3(0f, 40f, 0f));
		Engine.Run(0.1f);
		Assert.False(swimmer.FindChild("bot").gameObject.activeSelf);
		Assert.Equal(0, swimmer.FindChild("bot").GetComponent<SharkController>().nrOfHuntTry);
	}
}
