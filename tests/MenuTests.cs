/*
 * Tests the main menu by resetting saved settings with Session.Start, typing commands into Program
 * and checking the printed lines and the PlayerPrefs values. A "screen" command prints one line
 * per drawn item: its kind, name, x, y, width and height. Calling Program.Start again without
 * deleting the prefs file acts as a relaunch, so values saved by one run are read back by the
 * next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
	[Fact]
	public void FirstFrameStoresTheSettingsAndDrawsTheMenu()
	{
		Start();
		// The first frame writes both settings as the string "True" when none were saved.
		var screen = Run("wait 0.1", "screen");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.StartsWith("texture texTitle 128 72 1024 216\nbutton musicOn 870 504 179 108\nbutton texSoundOn 678 504 179 108\n"
			+ "button missionBtn 486 360 320 108\nbutton texApp 243 504 179 108\nbutton texShare 435 504 179 108\n", screen);
	}

	[Fact]
	public void StartTurnsAnythingButFalseIntoTrue()
	{
		Start();
		// "off" is not exactly "False", so startup replaces it with "True". Only "False" is kept
		// as it is.
		PlayerPrefs.SetString("MusicOn", "off");
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.Save();
		Program.Start();
		Run("wait 0.1");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void MusicButtonFlipsTheSavedSettingAndTheMenuMusic()
	{
		Start();
		// The relaunch that follows shows the musicOff button, which proves the off state was
		// saved.
		Assert.Contains("off MenuAudio", Run("wait 0.1", Music, "wait 0.1"));
		Program.Start();
		Assert.Contains("button musicOff", Run("wait 0.1", "screen"));
		Assert.Contains("on MenuAudio", Run(Music, "wait 0.1"));
		Program.Start();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
	}

	[Fact]
	public void SoundButtonFlipsTheSavedSettingThatTheGameReads()
	{
		Start();
		Run("wait 0.1", Sound);
		Program.Start();
		Assert.Contains("button texSoundOff", Run("wait 0.1", "screen"));
		// With sound saved off, the gun still spawns bullets but prints no FireSound line.
		var fired = Run(Mission, "wait 0.1", Fire);
		Assert.Contains("new GunBullet(Clone)", fired);
		Assert.DoesNotContain("sound FireSound", fired);
	}

	[Fact]
	public void MissionButtonStartsTheIndicatorAndLoadsTheGame()
	{
		Start();
		Assert.StartsWith("ActivityIndicator Large\nLoadLevel 1\n", Run(Mission));
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void MoreAppsAndShareOpenTheirStoreAddresses()
	{
		Start();
		// The point 330,560 falls inside texApp (x 243–422, y 504–612), and 520,560 falls inside
		// texShare (x 435–614).
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=galdarix\n", Run("tap 330 560"));
		Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.jalralin.gunship.gunner.extreme\n", Run("tap 520 560"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseButtonsCloseItOrQuit()
	{
		Start();
		var dialog = Run("key escape", "screen");
		Assert.Contains("texture texQuit 256 144 768 432\nbutton exit 333 432 166 108\nbutton no 768 432 192 94\n", dialog);
		Assert.DoesNotContain("missionBtn", dialog);
		Assert.Contains("missionBtn", Run("key escape", "screen"));
		// The point 860,480 falls inside the "no" button (x 768–960, y 432–526), so the dialog
		// closes and the menu returns.
		Assert.Contains("missionBtn", Run("key escape", "tap 860 480", "wait 0.1", "screen"));
		// The point 410,480 falls inside "exit" (x 333–499). The expected output holds only the
		// Quit line, so the Mission command after it prints nothing.
		Console.SetIn(new StringReader("key escape\ntap 410 480\n" + Mission + "\n"));
		var output = Capture(Program.Main);
		Assert.Equal("Quit\n", output);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LabelShowsTheStoredBestLevel()
	{
		Start();
		// When no Highscore has been saved, the label shows 0.
		Assert.EndsWith("text My Best : Level 0\n", Run("wait 0.1", "screen"));
		PlayerPrefs.SetInt("Highscore", 7);
		PlayerPrefs.Save();
		Program.Start();
		Assert.EndsWith("text My Best : Level 7\n", Run("wait 0.1", "screen"));
	}
}
