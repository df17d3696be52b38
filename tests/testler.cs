/*
 * Drives the game through oyuncu's text commands and checks what the scripts make visible:
 * canvases, timer text, animator flags, unlock prefs, and printed sound and log lines. xUnit
 * creates a new instance for each test, so the constructor starts each test from a freshly built
 * level 1. The stub's PlayerPrefs and Time.time carry over between tests, so the unlock test
 * compares against a count taken at its start. cikti captures console output around an action, and
 * oyna feeds command lines and then returns the current controller.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class testler
{
	public testler () { oyuncu.ac ("1"); }

	static string cikti (Action islem)
	{
		var eski = Console.Out;
		var yazi = new StringWriter ();
		Console.SetOut (yazi);
		islem ();
		Console.SetOut (eski);
		// Trim drops the trailing newline, so a single printed line compares exactly.
		return yazi.ToString ().Trim ();
	}

	static testcontrol oyna (params string[] satirlar)
	{
		foreach (var satir in satirlar)
			oyuncu.komut (satir);
		// Returns the controller that exists after the commands, which is a new one if a command
		// reloaded the level.
		return oyuncu.kontrol;
	}

	[Fact]
	public void Headshoot_logs_only_the_exact_HeadCollider_tag ()
	{
		Assert.Equal ("[log] HEAD  SHOOT", cikti (() => oyna ("hit HeadCollider")));
		// The tag match is case-sensitive, so a lowercase h logs nothing.
		Assert.Equal ("", cikti (() => oyna ("hit headCollider")));
	}

	[Fact]
	public void Eventmanager_textkapat_turns_HeadText_off ()
	{
		// One frame lets the headshot flag raise HeadText before textkapat clears it.
		Assert.False (oyna ("headshot", "wait 0.02", "textkapat").textanimator.GetBool ("HeadText"));
	}

	[Fact]
	public void Soundekle_plays_zoom_once_and_nothing_without_an_AudioSource ()
	{
		Assert.Equal ("[sound] zoom", cikti (() => oyna ("zoom")));
		var sessiz = new GameObject ();
		sessiz.AddComponent<soundekle> ().zoomsound = new AudioClip { name = "zoom" };
		// sessiz is not in the scene, so its messages are sent by hand; it has no AudioSource, so
		// nothing is printed.
		Assert.Equal ("", cikti (() => { sessiz.SendMessage ("Start"); sessiz.SendMessage ("sestest"); }));
	}

	[Fact]
	public void Level_starts_with_canvases_slider_and_scope_hidden ()
	{
		var k = oyuncu.kontrol;
		Assert.False (k.wincanvas.activeSelf || k.failcanvas.activeSelf || k.slidergorunum.activeSelf || k.scopegorunum.activeSelf);
		Assert.True (k.cfcontrolgorunum.activeSelf);
		Assert.Equal ((2.1333334f, 3, 100), (Camera.main.aspect, testcontrol.mermisayisi, testcontrol.mermidamage));
	}

	[Fact]
	public void Timer_counts_whole_seconds_and_running_out_fails_two_seconds_later ()
	{
		Assert.Equal ("29", oyna ("wait 0.5").zamantext.text);
		// Taken together, 29.1 seconds have passed: the text reads 0, but the fail canvas waits
		// two more seconds.
		Assert.False (oyna ("wait 28.6").failcanvas.activeSelf);
		Assert.Equal ("0", oyuncu.kontrol.zamantext.text);
		Assert.True (oyna ("wait 2").failcanvas.activeSelf);
	}

	[Fact]
	public void Three_kills_win_two_seconds_later_stop_the_timer_and_unlock_the_next_level ()
	{
		Func<int> acilan = () => Enumerable.Range (2, 19).Sum (n => PlayerPrefs.GetInt ("n" + n));
		int once = acilan ();
		oyuncu.ac ("20");
		// On level 20 the sum over n2 to n20 stays the same after a win.
		Assert.True (oyna ("wait 27.5", "kill", "kill", "kill", "wait 4").wincanvas.activeSelf);
		Assert.Equal (once, acilan ());
		oyuncu.ac ("19");
		// The win canvas appears between 1.9 and 2.1 seconds after the third kill.
		Assert.False (oyna ("kill", "kill", "kill", "wait 1.9").wincanvas.activeSelf);
		Assert.True (oyna ("wait 0.2").wincanvas.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("n20"));
		// One more second after the win leaves the text at 27.
		Assert.Equal ("27", oyna ("wait 1").zamantext.text);
	}

	[Fact]
	public void Aiming_shows_the_scope_that_the_slider_and_keys_zoom_and_tilt ()
	{
		var k = oyna ("aim on", "slider 2", "wait 0.02");
		Assert.True (k.slidergorunum.activeSelf && k.scopegorunum.activeSelf);
		// On the first aiming frame the scope tilts to 10, but zoomgonder reads the slider only on
		// the next frame.
		Assert.Equal ((10f, 0f), (k.scopeanim.transform.localEulerAngles.z, testcontrol.zoomgonder));
		oyna ("wait 0.02");
		Assert.Equal (2f, testcontrol.zoomgonder);
		oyna ("hold P", "wait 0.04", "release");
		// Holding P for two frames adds 0.02, which is 0.01 per frame.
		Assert.Equal (2.02f, testcontrol.zoomgonder, 0.0001f);
		oyna ("aim off", "wait 0.02");
		Assert.False (k.slidergorunum.activeSelf || k.scopegorunum.activeSelf);
		Assert.Equal (0f, testcontrol.zoomgonder);
	}

	[Fact]
	public void Headshot_shows_HeadText_and_plays_great_half_a_second_later ()
	{
		Assert.True (oyna ("headshot", "wait 0.02").textanimator.GetBool ("HeadText"));
		Assert.Equal ("", cikti (() => oyna ("wait 0.4")));
		// The great sound falls between 0.42 and 0.62 seconds after the headshot frame.
		Assert.Equal ("[sound] great", cikti (() => oyna ("wait 0.2")));
	}

	[Fact]
	public void Menu_raises_the_ad_flag_and_loads_the_menu ()
	{
		oyna ("menu");
		Assert.True (reklam.reklamkontrol);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Tryagain_reloads_the_level_with_its_timer_at_30_and_canvases_hidden ()
	{
		oyuncu.ac ("3");
		// The win shows after 2.1 seconds; tryagain then reloads level 3 with its timer reset.
		var k = oyna ("kill", "kill", "kill", "wait 2.1", "tryagain");
		Assert.Equal (("3", 30f), (Application.loadedLevelName, k.zaman));
		Assert.False (k.wincanvas.activeSelf || k.failcanvas.activeSelf);
	}
}
