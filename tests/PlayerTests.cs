/*
 * Tests in-game weapons, the HUD, the pause menu and the interstitial ad. Start(inGame: true) taps
 * Mission and waits zero seconds so that level 1 is loaded. The Player accessor then finds the
 * PlayerRotation on the "Player" object for each check.
 */
using UnityEngine;
using Xunit;
using static Session;

public class PlayerTests
{
	[Fact]
	public void GunFiresTwoFlashesAndBulletsWhileFireIsIdle()
	{
		Start(inGame: true);
		Player.SPlayerProperties.playerHealth = 500;
		// Health set to 500 becomes 1000 once the Health pickup in the line of fire is hit.
		Assert.StartsWith("new GunFireFlame(Clone)\nnew GunFireFlame(Clone)\nnew GunBullet(Clone)\nnew GunBullet(Clone)\nsound FireSound\n", Run(Fire));
		Assert.True(Player.SPlayerProperties.AKGun.GetComponent<Animation>().isPlaying);
		// The nearest on the line of fire is the Health pickup.
		Assert.Null(GameObject.Find("Health"));
		Assert.Equal(1000, Player.SPlayerProperties.playerHealth);
		// A second tap while the first shot is still running produces nothing.
		Assert.Equal("", Run(Fire));
		// The flames go after 0.1 s, and the bullets go after a further 0.9 s.
		Assert.Equal("gone GunFireFlame(Clone)\ngone GunFireFlame(Clone)\n", Run("wait 0.1"));
		Assert.Equal("gone GunBullet(Clone)\ngone GunBullet(Clone)\n", Run("wait 0.9"));
	}

	[Fact]
	public void GunHitsGiveTheEffectOfWhatTheyHit()
	{
		Start(inGame: true);
		// Hides the pickup so the shots reach the targets behind it.
		GameObject.Find("Health").SetActive(false);
		Player.gunheliPower[0] = 2;
		// With power 2, the first hit drops it to 1 and causes no explosion. The next hit downs
		// the Apache.
		Assert.DoesNotContain("Explosion", Run(Fire, "wait 0.5"));
		Assert.Equal(1, Player.gunheliPower[0]);
		Assert.Contains("new Explosion(Clone)\noff Apache(Clone)\nsound Bomb\n", Run(Fire, "wait 0.5"));
		Assert.Contains("new MetalEffect(Clone)\nsound metalSound\n", Run(Fire, "wait 0.5"));
		var container = GameObject.Find("Container");
		// The Container's tag chooses the effect: Tower and HouseObject give Wood, while Terrain
		// and Untagged give Terrain.
		foreach (var (tag, effect) in new[] { ("Tower", "Wood"), ("HouseObject", "Wood"), ("Terrain", "Terrain"), ("Untagged", "Terrain") })
		{
			container.tag = tag;
			Assert.Contains($"new {effect}Effect(Clone)\n", Run(Fire, "wait 0.5"));
		}
	}

	[Fact]
	public void WeaponButtonsSelectTheLauncherAndTheGun()
	{
		Start(inGame: true);
		// Each weapon button turns the other weapon off.
		Assert.Equal("off GunMachine\non RL\n", Run(RL));
		Assert.Equal("off RL\non GunMachine\n", Run(Gun));
	}

	[Fact]
	public void TwoRocketsOneASecondThenTheLauncherIsEmpty()
	{
		Start(inGame: true);
		GameObject.Find("Health").SetActive(false);
		var fired = Run(RL, Fire);
		Assert.Contains("new Rocket(Clone)\nsound RLFireSound\noff Rocket\n", fired);
		Assert.Contains("new Explosion(Clone)\noff Apache(Clone)\nsound Bomb\n", Run("wait 0.5"));
		// Session.Start set heliPower to 25, and the rocket hit leaves it at 10.
		Assert.Equal(10, PlayerRotation.heliPower);
		// A tap straight after the first rocket fires nothing. The launcher shows again 0.5 s
		// later.
		Assert.DoesNotContain("Rocket(Clone)", Run(Fire));
		Assert.Contains("on Rocket\n", Run("wait 0.5"));
		Assert.Contains("new Rocket(Clone)", Run("wait 0.1", Fire));
		Assert.Contains("on Rocket\noff Rocket\n", Run("wait 1"));
		// Once both rockets are spent, two taps print a single EmptyBurstSound line.
		Assert.Equal("sound EmptyBurstSound\n", Run(Fire, Fire));
		// The empty launcher can't be selected, so the RL tap after Gun prints nothing.
		Assert.Equal("off RL\non GunMachine\n", Run(Gun, RL));
	}

	[Fact]
	public void ARocketDownsItsTargetWhateverTheNextShotHits()
	{
		Start(inGame: true);
		GameObject.Find("Health").SetActive(false);
		Run(RL, Fire, Gun);
		// Before the rocket lands, the player turns aside and fires the gun at nothing.
		GameObject.Find("Main Camera").transform.Rotate(0, 90, 0);
		// The gun shot hits nothing after the 90° turn, yet the rocket fired earlier still downs
		// the Apache.
		Assert.Contains("off Apache(Clone)\nsound Bomb\n", Run(Fire, "wait 0.5"));
	}

	[Fact]
	public void PauseStopsTheWeaponsAndItsMenuResumesRestartsOrLeaves()
	{
		Start(inGame: true);
		var paused = Run(Pause, "wait 0.1", "screen");
		Assert.StartsWith("on Interstitial\noff WayPoint\n", paused);
		Assert.Contains("texture game-paused-bg 256 144 768 432\nbutton texResume 525 288 256 155\nbutton texRestart 384 418 179 108\nbutton texMenu 730 418 179 108\n", paused);
		Assert.DoesNotContain("texFire", paused);
		// While paused, Fire and RL taps spawn nothing.
		Assert.DoesNotContain("new", Run(Fire, RL));
		Assert.Contains("off Interstitial\non WayPoint\n", Run(Resume));
		Assert.Equal(1, PlayerPrefs.GetInt("HideBanner"));
		// Escape pauses the game as well as the Pause button does.
		Assert.StartsWith("on Interstitial\noff WayPoint\n", Run("key escape"));
		Assert.StartsWith("ActivityIndicator Large\nLoadLevel 1\n", Run(Restart));
		// The 0.1 s wait lets the restarted level load before it is paused again.
		Assert.EndsWith("ActivityIndicator Large\nLoadLevel 0\n", Run("wait 0.1", Pause, ToMenu));
	}

	[Fact]
	public void InterstitialIsRequestedOnWakeAndShownOnceWhenActive()
	{
		Start();
		// The ad is requested when the level wakes, and then the Interstitial object is turned
		// off.
		Assert.Contains("ad request ca-app-pub-0000000000000000/0000000000\noff Interstitial\n", Run(Mission, "wait 0.1"));
		Assert.Contains("ad shown", Run(Pause, "wait 0.1"));
		// After the ad has been shown once, a later pause doesn't show it again.
		Assert.DoesNotContain("ad shown", Run(Resume, Pause, "wait 0.1"));
	}

	[Fact]
	public void HudDrawsTheReticleButtonsAndAHealthBarThatFollowsTheHealth()
	{
		Start(inGame: true);
		Assert.Equal("texture targetPointer 623 341 32 32\nbutton texRL 26 146 141 58\nbutton texSecGun 26 230 141 58\n"
			+ "texture texFire 1109 504 156 156\nbutton texPause 1172 14 108 78\ntexture clockFG 49 39 199 -18\ntexture clockBG 14 14 239 30\n", Run("wait 0.1", "screen"));
		// While firing, the fire button is drawn as texFire1, 14 px larger and moved 5 px up and
		// left.
		Assert.Contains("texture texFire1 1104 499 170 170\n", Run(Fire, "screen"));
		Player.SPlayerProperties.playerHealth = 500;
		// The clockFG width drops from 199 to 97 at 500 health.
		Assert.Contains("texture clockFG 49 39 97 -18\n", Run("wait 0.1", "screen"));
	}
}
