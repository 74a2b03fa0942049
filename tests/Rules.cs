// The rules the jobs rest on, through the same levels.
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules
{
	[Fact]
	public void ClockShowsMinutesAndTwoDigitSeconds()
	{
		Game.Dive();
		Game.Oxygen.time = 187;
		Engine.Frame();
		// 187 seconds is 3 minutes and 7 seconds, so the seconds must be padded to two digits to
		// match "3:07".
		Assert.True(Game.Shows(">3:07<"));
	}

	[Fact]
	public void OneHeartIsDrawnForEachLifeFromOneToSixAndNoneOtherwise()
	{
		Game.Dive();
		for (int lives = 0; lives <= 7; lives++)
		{
			Game.Score.lifeNrs = lives;
			Engine.Frame();
			// Lives 0 to 6 each expect that many hearts, and 7 expects none, so a count above six
			// draws no hearts at all.
			Assert.Equal(lives <= 6 ? lives : 0, Game.Drawn("InimaGUI").Length);
		}
	}

	[Fact]
	public void AGemBuysNoLifeAtSixLivesAndTheGemsAddUp()
	{
		Game.Dive();
		Game.Score.lifeNrs = 6;
		Game.Score.coinCount = 4;
		// The diver is moved onto the gem. Lives stay at 6 while the gem count goes from 4 to 5,
		// and that 5 must appear in two drawn texts.
		Game.Place(GameObject.Find("diamant").transform.position);
		Assert.Equal(6, Game.Score.lifeNrs);
		Assert.Equal(5, Game.Score.coinCount);
		Assert.Equal(2, Engine.Drawn.Count(r => r.Text.Contains(">5</size>")));
	}

	[Fact]
	public void AMineHitOnTheLastOfTheOxygenKills()
	{
		Game.Dive(5);
		Game.Oxygen.oxygen = 15;
		// With oxygen at 15, one mine hit takes the last life at once. A frame later the oxygen
		// reads 0 and the diver is the dead clone.
		Game.Place(GameObject.Find("mine").transform.position);
		Assert.Equal(0, Game.Score.lifeNrs);
		Engine.Frame();
		Assert.Equal(0, Game.Oxygen.oxygen);
		Assert.Equal("jimmyDead(Clone)", Game.Diver.name);
	}

	[Fact]
	public void ABiteWithinTwoSecondsOfALostLifeCostsNothingAndTheLastLifeKills()
	{
		Game.Dive();
		// The diver starts from this point so that the boss is reached by moving, not spawned on.
		Game.Place(new Vector3(0f, -58f, 0f));
		Vector3 boss = GameObject.Find("boss").transform.position;
		Game.Place(boss);
		Assert.Equal(2, Game.Score.lifeNrs);
		// Stepping off and back onto the boss within two seconds leaves the lives at 2.
		Game.Place(boss + new Vector3(5f, 0f, 0f));
		Game.Place(GameObject.Find("boss").transform.position);
		Assert.Equal(2, Game.Score.lifeNrs);

		// Each two-second wait lets the next bite cost a life again: 2 goes to 1, then 1 goes to
		// 0.
		Engine.Run(2f);
		Game.Place(boss + new Vector3(5f, 0f, 0f));
		Game.Place(GameObject.Find("boss").transform.position);
		Assert.Equal(1, Game.Score.lifeNrs);
		Engine.Run(2f);
		Game.Place(boss + new Vector3(5f, 0f, 0f));
		Game.Place(GameObject.Find("boss").transform.position);
		Assert.Equal(0, Game.Score.lifeNrs);
		Engine.Frame();
		Assert.True(Game.Character.jimmyIsDead || Game.Diver.name == "jimmyDead(Clone)");
		Engine.Run(2f);
		Assert.Equal(0, Game.Score.lifeNrs);
		// The interstitial counter reads 1 after the last life is lost.
		Assert.Equal(1, AdmobMIRETRA_Interstitial.admobInterstitial);
	}

	[Fact]
	public void NextLevelUnlocksOnlyTheFirstLockedLevel()
	{
		Game.Launch(2, 5);
		Game.Press("playButton");
		Engine.Run(1.1f);
		Game.Win();
		Game.Press("NextLevel");
		Assert.Equal("Level_3", Application.loadedLevelName);
		Assert.Equal(5, Game.Score.lockedLevel);
	}

	[Fact]
	public void TimeRunningOutKillsTheDiverOnce()
	{
		Game.Dive();
		Game.Oxygen.time = 1;
		Engine.Run(1.5f);
		// A 1.5-second run from one second left empties the oxygen. The extra second must not bump
		// the counter again.
		Assert.Equal(0, Game.Oxygen.oxygen);
		Assert.Equal(1, AdmobMIRETRA_Interstitial.admobInterstitial);
		Engine.Run(1f);
		Assert.Equal(1, AdmobMIRETRA_Interstitial.admobInterstitial);
		Assert.True(Game.Character.jimmyIsDead);
	}

	[Theory]
	[InlineData(-6f)]
	[InlineData(6f)]
	public void ABigBubbleLetsTheDiverGoAfterMaxNrOfTapTapsOnEitherSide(float side)
	{
		Game.Dive();
		Game.Steer(Game.Diver.position + new Vector3(side, 0f, 0f), 0.2f);
		Assert.Equal(side < 0f, Game.Character.swimL);
		// With the limit set to 2, the first tap keeps the trap and the second releases it.
		Game.Character.maxNrOfTap = 2;
		Object.Instantiate(Game.Get<EnemyCreator>("_EnemyCreator").bubbles[2], Game.Diver.position, Quaternion.identity);
		Engine.Run(0.06f);
		Assert.True(Game.Character.bubbleTrap);
		Game.Tap(540f, 1500f);
		Assert.True(Game.Character.bubbleTrap);
		Game.Tap(540f, 1500f);
		Assert.False(Game.Character.bubbleTrap);
		Engine.Run(0.5f);
		Assert.Equal(-8f, Game.Diver.position.z, 2);
	}
}
