// The engine's part: builds a level scene of the real scripts, runs frames, reads commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class oyuncu
{
	/// <summary>
	/// Holds every object that yeni made for the current level; mesaj sends messages over it, and
	/// yukle empties it on each load, so after loading Menu it is empty and komut ignores every
	/// command.
	/// </summary>
	static List<GameObject> sahne = new ();
	/// <summary>
	/// Replaced on each level load other than Menu; after a Menu load it still refers to the
	/// previous level's controller, and durum keeps reading that one.
	/// </summary>
	public static testcontrol kontrol;
	static GameObject zoombuton, mermi;

	static void Main (string[] args)
	{
		ac (args.Length > 0 ? args [0] : "1");
		for (string satir; (satir = Console.ReadLine ()) != null;) {
			komut (satir);
			// A state line is printed after every input line, including commands that were
			// ignored.
			Console.WriteLine (durum ());
		}
	}

	public static void ac (string level)
	{
		// Makes float.TryParse read "0.5" the same way on any machine, for wait and slider.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Must be set before LoadLevel, because LoadLevel calls sceneLoader directly.
		Application.sceneLoader = yukle;
		Application.LoadLevel (level);
	}

	static GameObject yeni ()
	{
		var nesne = new GameObject ();
		sahne.Add (nesne);
		return nesne;
	}

	// Wired as in the inspector; the Menu scene has no script of ours.
	static void yukle (string level)
	{
		sahne.Clear ();
		if (level == "Menu")
			return;
		kontrol = yeni ().AddComponent<testcontrol> ();
		kontrol.gameObject.AddComponent<AudioSource> ();
		kontrol.greath = new AudioClip { name = "great" };
		kontrol.textanimator = yeni ().AddComponent<Animator> ();
		kontrol.textanimator.gameObject.AddComponent<eventmanager> ();
		kontrol.slidergorunum = yeni ();
		kontrol.zoomslider = kontrol.slidergorunum.AddComponent<Slider> ();
		kontrol.scopegorunum = yeni ();
		kontrol.cfcontrolgorunum = yeni ();
		kontrol.scopeanim = yeni ();
		kontrol.wincanvas = yeni ();
		kontrol.failcanvas = yeni ();
		kontrol.zamantext = yeni ().AddComponent<Text> ();
		kontrol.zamantext.text = "30";
		kontrol.zaman = 30f;
		kontrol.kacadamvurulcak = 3;
		zoombuton = yeni ();
		zoombuton.AddComponent<soundekle> ().zoomsound = new AudioClip { name = "zoom" };
		zoombuton.AddComponent<AudioSource> ();
		mermi = yeni ();
		mermi.AddComponent<Headshoot> ();
		// Start is sent only after every field is wired, so testcontrol.Start finds them all set.
		mesaj ("Start");
	}

	static void mesaj (string ad)
	{
		// Works on a snapshot because a handler may reload the level, which clears sahne; the
		// objects left in the snapshot still get the message.
		foreach (var nesne in sahne.ToArray ())
			nesne.SendMessage (ad);
	}

	public static void komut (string satir)
	{
		var parca = satir.Trim ().Split (' ', 2);
		string arg = parca.Length > 1 ? parca [1] : "";
		// A non-numeric argument leaves deger at 0; sayi guards the commands that need a number.
		bool sayi = float.TryParse (arg, out float deger);
		if (sahne.Count == 0)
			return;
		switch (parca [0]) {
		case "wait":
			// Runs round(seconds / 0.02) frames, so wait 0.5 runs 25 of them; each frame advances
			// time, then sends FixedUpdate, then Update, then runs the invokes that are due.
			for (int i = 0; sayi && i < Math.Round (deger / Time.deltaTime); i++) {
				Time.time += Time.deltaTime;
				mesaj ("FixedUpdate");
				mesaj ("Update");
				MonoBehaviour.RunDueInvokes ();
			}
			break;
		case "aim" when arg == "on" || arg == "off": testcontrol.sliderkontrol2 = arg == "on"; break;
		case "slider" when sayi: kontrol.zoomslider.value = deger; break;
		// Held keys add up until release, which clears them all.
		case "hold" when arg == "P" || arg == "L": Input.held.Add (Enum.Parse<KeyCode> (arg)); break;
		case "release": Input.held.Clear (); break;
		case "kill": testcontrol.adamsayisi++; break;
		case "headshot": testcontrol.headshoot = true; break;
		// The collider carries the given tag and belongs to a fresh object outside sahne.
		case "hit": mermi.SendMessage ("OnTriggerEnter", new GameObject { tag = arg }.AddComponent<Collider> ()); break;
		case "zoom": zoombuton.SendMessage ("sestest"); break;
		case "textkapat": kontrol.textanimator.gameObject.SendMessage ("textkapat"); break;
		case "menu": kontrol.menubutton (); break;
		case "tryagain": kontrol.tryagainbutton (); break;
		}
	}

	static string durum ()
	{
		string goster (GameObject nesne) => nesne.activeSelf ? "on" : "off";
		// Range(2, 19) covers n2 to n20, and a key counts only when its value is exactly 1.
		var acilan = Enumerable.Range (2, 19).Where (n => PlayerPrefs.GetInt ("n" + n) == 1).Select (n => "n" + n);
		return $"level {Application.loadedLevelName} | time {kontrol.zamantext.text} | win {goster (kontrol.wincanvas)}"
			+ $" | fail {goster (kontrol.failcanvas)} | controls {goster (kontrol.cfcontrolgorunum)} | slider {goster (kontrol.slidergorunum)}"
			+ $" | scope {goster (kontrol.scopegorunum)} | zoom {testcontrol.zoomgonder} | tilt {kontrol.scopeanim.transform.localEulerAngles.z}"
			+ $" | HeadText {kontrol.textanimator.GetBool ("HeadText")} | unlocked {string.Join (" ", acilan)}";
	}
}
