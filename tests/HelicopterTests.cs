/*
 * Drives the program with its text commands and checks the printed lines and the state left
 * behind: the fans' turning rate, firing after the wait time and then every two seconds, the
 * health lost per hit, the game-over buttons, and how firing ends once the helicopter is shot
 * down.
 */
using System;
using UnityEngine;
using Xunit;
using static Session;
using Num = System.Numerics;

public class HelicopterTests
{
	/// <summary>
	/// Turns a stub quaternion into a System.Numerics one, so the test can use Inverse and Dot.
	/// </summary>
	static Num.Quaternion N(Quaternion q) => new Num.Quaternion(q.x, q.y, q.z, q.w);

	[Fact]
	public void FansTurnWingsSpeedDegreesASecondAboutTheirAxes()
	{
		Start(inGame: true);
		Run("wait 0.1");
		Transform back = GameObject.Find("backFan").transform, top = GameObject.Find("topfan").transform;
		Quaternion backBefore = back.rotation, topBefore = top.rotation;
		Run("wait 0.25");
		// 1000 degrees a second for 0.25 s.
		var turn = 250 * MathF.PI / 180;
		// The turn from before to after must match 250 degrees about x; a |Dot| of 1 means the
		// rotations are equal, because q and -q are the same rotation.
		Assert.Equal(1, Math.Abs(Num.Quaternion.Dot(Num.Quaternion.Inverse(N(backBefore)) * N(back.rotation), Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitX, turn))), 4);
		Assert.Equal(1, Math.Abs(Num.Quaternion.Dot(Num.Quaternion.Inverse(N(topBefore)) * N(top.rotation), Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitZ, turn))), 4);
	}

	[Fact]
	public void AfterWaitTimeItFiresEveryTwoSecondsAndEachHitLowersTheHealth()
	{
		Start(inGame: true);
		var health = Player.SPlayerProperties;
		// At 2.9 s the wait time of 3 s has not yet run out, so no bullet has appeared.
		Assert.DoesNotContain("on HeliBullet", Run("wait 2.9"));
		Assert.Null(GameObject.Find("muzzleFlash"));
		Assert.True(HeliInstantiate.isRotateTowardsPlayer);
		var firing = Run("wait 0.3");
		Assert.Contains("on muzzleFlash\non HeliBullet\n", firing);
		Assert.DoesNotContain("off HeliGunSound", firing);
		Assert.Equal(1000 - 25, health.playerHealth);
		Assert.Contains("off HeliBullet\non HeliBullet\n", Run("wait 2"));
		Assert.Equal(1000 - 50, health.playerHealth);
		Assert.Contains("texture clockFG 49 39 185 -18", Run("screen"));
	}

	[Fact]
	public void GunSoundIsOffWhenSoundIsOff()
	{
		Start();
		PlayerPrefs.SetString("SoundOn", "False");
		Assert.Contains("on muzzleFlash\noff HeliGunSound\n", Run(Mission, "wait 3.2"));
	}

	[Fact]
	public void ItsHitsWearTheHealthDownToGameOverWhoseButtonsWork()
	{
		Start(inGame: true);
		// At 25 a hit, 40 hits empty the 1000 health; with the first hit near 3 s and one every 2
		// s, the last lands near 81 s, before 85.
		var over = Run("wait 85", "screen");
		Assert.True(Player.SPlayerProperties.playerHealth <= 0);
		Assert.Contains("off WayPoint\noff GunMachine\n", over);
		Assert.Contains("texture game-over-bg 256 144 768 432\nbutton texRestart 384 360 166 108\nbutton texMenu 730 360 166 108\n", over);
		Assert.DoesNotContain("game-paused-bg", over);
		Assert.DoesNotContain("texFire", over);
		// The point (460, 410) lies inside texRestart's rect, 384 to 550 across and 360 to 468
		// down; (810, 410) later lies inside texMenu's, 730 to 896 across.
		Assert.StartsWith("ActivityIndicator Large\nLoadLevel 1\n", Run("tap 460 410"));
		// The new game's helicopter fires again.
		Run("wait 3.2");
		Assert.Equal(1000 - 25, Player.SPlayerProperties.playerHealth);
		Player.SPlayerProperties.playerHealth = 0;
		Assert.EndsWith("ActivityIndicator Large\nLoadLevel 0\n", Run("wait 0.1", "tap 810 410"));
	}

	[Fact]
	public void ShotDownItStopsFiringAndItsMuzzleFlashGoes()
	{
		Start(inGame: true);
		Run("wait 3.2", Fire, "wait 0.5");
		// With gunheliPower[0] at 1, the next Fire brings the helicopter down, as the explosion
		// and the hidden Apache clone show.
		Player.gunheliPower[0] = 1;
		Assert.Contains("new Explosion(Clone)\noff Apache(Clone)\nsound Bomb\n", Run(Fire));
		var health = Player.SPlayerProperties.playerHealth;
		Assert.DoesNotContain("on HeliBullet", Run("wait 3"));
		Assert.Equal(health, Player.SPlayerProperties.playerHealth);
		Assert.Null(GameObject.Find("muzzleFlash"));
		Assert.False(HeliInstantiate.isRotateTowardsPlayer);
	}
}
