/*
 * Runs one timed level. Update counts zaman down and shows it. FixedUpdate compares the static hit
 * counter adamsayisi with kacadamvurulcak and checks the timer, then schedules winneroldu or
 * failoldu two seconds later. It also follows the static flags sliderkontrol2, which shows the
 * scope and zoom slider, and headshoot, which plays the headshot feedback. Both end screens set
 * zamankontrol, which freezes the timer.
 */
using UnityEngine;

public class testcontrol : MonoBehaviour {

	public string leveladi;
	public bool zamankontrol;

	public AudioClip greath;
	private AudioSource audio;
	public Animator textanimator;
	public GUISkin sliderskin;
	public float hSliderValue;
	public static float zoomgonder;
	public static float zoomvalue;
	public static float sallanma;
	public static float tepme;
	public static float reloadzamani;
	public static int mermisayisi;
	public static int mermisayisi2;
	public static int mermidamage;
	public static bool sliderkontrol2;
	public static bool headshoot;
	public UnityEngine.UI.Slider zoomslider;
	public GameObject slidergorunum;
	public GameObject scopegorunum;
	public GameObject cfcontrolgorunum;
	public GameObject scopeanim;
	public GameObject wincanvas;
	public GameObject failcanvas;
	private float donen;
	public static int adamsayisi;
	public int kacadamvurulcak;

	public float zaman;
	public UnityEngine.UI.Text zamantext;


	/// <summary>
	/// Static fields outlive scene loads, so each counter and flag is reset here whenever the level
	/// starts or is retried.
	/// </summary>
	void Start () {

		zamankontrol = false;

		wincanvas.SetActive (false);
		failcanvas.SetActive (false);
		adamsayisi = 0;

		audio = GetComponent<AudioSource> ();
		textanimator = textanimator.GetComponent<Animator> ();

		headshoot = false;

		cfcontrolgorunum.SetActive (true);
		Camera.main.aspect = 2.1333334f;

		sliderkontrol2 = false;
	
		slidergorunum.SetActive (false);
		scopegorunum.SetActive (false);

			mermidamage = 100;
			reloadzamani = 1.0f;
			tepme = 2.0f;
		sallanma = 0.0f;
		mermisayisi = 3;
		mermisayisi2 = 3;
		
	}
	void Awake () {
	}

	void FixedUpdate () {

		// The win check comes first, so a win on the same step as the time running out takes
		// precedence. If kacadamvurulcak is 0, the condition holds from the first step.
		if (kacadamvurulcak == adamsayisi) {
			Invoke("winneroldu", 2.0f);
		}

		// Else, below 1 the text shows 0, so time is clamped to 0 and the fail screen is queued,
		// again on every step.
		else if (zaman <= 1) {
			zaman = 0f;
			Invoke ("failoldu", 2.0f);
		}

		// The slider value turns the scope overlay about Z at five degrees per unit, so a value of
		// 2 gives 10 degrees.
		donen = slidergorunum.GetComponent<UnityEngine.UI.Slider> ().value;

		scopeanim.transform.localEulerAngles = new Vector3 (0f, 0f, donen * 5);



		// The flag is cleared right away, so one headshot plays the text animation once, and
		// greatcal plays the sound half a second later.
		if (headshoot == true) {
			textanimator.SetBool ("HeadText", true);
			headshoot = false;
			Invoke ("greatcal", 0.5f);
		}

		if (sliderkontrol2 == true) {
			slidergorunum.SetActive (true);
			scopegorunum.SetActive (true);
		} else {
			// Closing the scope also drops the zoom back to zero.
			zoomvalue = 0f;
			zoomslider.value = 0f;
			slidergorunum.SetActive (false);
			scopegorunum.SetActive (false);
		}

		// This copy is taken before the slider is read, so zoomgonder carries the previous step's
		// zoom.
		zoomgonder = zoomvalue;

		zoomvalue = zoomslider.value;

		// Inside FixedUpdate, deltaTime is the fixed step, so holding P or L changes zoom by one
		// unit per second. Writing the value back lets the slider clamp it to its range.
		if (Input.GetKey(KeyCode.P)) {
			zoomvalue += Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.L)) {
			zoomvalue -= Time.deltaTime;
		}
		zoomslider.value = zoomvalue;
	}

	void Update() {

		// The timer counts down only while time remains and zamankontrol is unset. The label shows
		// truncated whole seconds, so 3.7 reads as 3.
		if (zaman > 0) {
			if (zamankontrol != true) {
				zaman -= Time.deltaTime;
			}
		}

		zamantext.text = ""+(int) zaman; 
	}

	void greatcal()
	{
		audio.PlayOneShot (greath);
	}

	public void menubutton()
	{
		reklam.reklamkontrol = true;
		Application.LoadLevel ("Menu");
	}

	public void tryagainbutton()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void winneroldu()
	{
		zamankontrol = true;
		cfcontrolgorunum.SetActive (false);
		sliderkontrol2 = false;
		slidergorunum.SetActive (false);
		scopegorunum.SetActive (false);
		wincanvas.SetActive(true);
		failcanvas.SetActive (false);
		// Unlocks the next level: scene "N" sets key "nN+1" to 1, so scene "7" sets "n8". Only
		// scenes "1" to "19" store anything.
		leveladi = Application.loadedLevelName;

		if (leveladi == "1") {
			PlayerPrefs.SetInt ("n2", 1);
		}
		if (leveladi == "2") {
			PlayerPrefs.SetInt ("n3", 1);
		}
		if (leveladi == "3") {
			PlayerPrefs.SetInt ("n4", 1);
		}
		if (leveladi == "4") {
			PlayerPrefs.SetInt ("n5", 1);
		}
		if (leveladi == "5") {
			PlayerPrefs.SetInt ("n6", 1);
		}
		if (leveladi == "6") {
			PlayerPrefs.SetInt ("n7", 1);
		}
		if (leveladi == "7") {
			PlayerPrefs.SetInt ("n8", 1);
		}
		if (leveladi == "8") {
			PlayerPrefs.SetInt ("n9", 1);
		}
		if (leveladi == "9") {
			PlayerPrefs.SetInt ("n10", 1);
		}
		if (leveladi == "10") {
			PlayerPrefs.SetInt ("n11", 1);
		}
		if (leveladi == "11") {
			PlayerPrefs.SetInt ("n12", 1);
		}
		if (leveladi == "12") {
			PlayerPrefs.SetInt ("n13", 1);
		}
		if (leveladi == "13") {
			PlayerPrefs.SetInt ("n14", 1);
		}
		if (leveladi == "14") {
			PlayerPrefs.SetInt ("n15", 1);
		}
		if (leveladi == "15") {
			PlayerPrefs.SetInt ("n16", 1);
		}
		if (leveladi == "16") {
			PlayerPrefs.SetInt ("n17", 1);
		}
		if (leveladi == "17") {
			PlayerPrefs.SetInt ("n18", 1);
		}
		if (leveladi == "18") {
			PlayerPrefs.SetInt ("n19", 1);
		}
		if (leveladi == "19") {
			PlayerPrefs.SetInt ("n20", 1);
		}
	}

	public void failoldu()
	{
		zamankontrol = true;
		cfcontrolgorunum.SetActive (false);
		sliderkontrol2 = false;
		slidergorunum.SetActive (false);
		scopegorunum.SetActive (false);
		wincanvas.SetActive(false);
		failcanvas.SetActive (true);
	}

}
