/*
 * Drives a Vehicle2D from player input and runs the in-level HUD, pause menu and end-of-level
 * panels. Update turns accelerometer and touch buttons on Android, or W, S, A, D and Space
 * elsewhere, into torque, tilt and brake calls. It also plays one-shot sounds when other scripts
 * raise static flags and counts down the fuel timer. OnGUI turns that timer into a fuel bar, ends
 * the run when it runs out, and shows the finish or game-over panel, whose stats are revealed in
 * stages by once1 to once5. An interstitial ad is requested in Start and shown on the first pause,
 * finish or game-over panel that finds it loaded.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class V2DInputController : MonoBehaviour
{
	/// <summary>
	/// Torque sent to the vehicle: plus or minus 1 from the touch buttons, plus or minus 50 from W
	/// and S, and 0 when idle.
	/// </summary>
	private float v;

	private float progress;

	/// <summary>
	/// Tilt sent to the vehicle: accelerometer x times 1.8 on Android; 3 for A and -1 for D
	/// elsewhere.
	/// </summary>
	private float h;

	private double h_check;

	private bool check_boool = true;

	/// <summary>
	/// True when no throttle key is held; Update then zeroes v and stops the wheel particles every
	/// frame.
	/// </summary>
	private bool vbool;

	/// <summary>
	/// Set again when A or D is released, which makes Update zero h.
	/// </summary>
	private bool hbool;

	public GUISkin control;

	public GUITexture btnLeft;

	public GUITexture btnRight;

	[HideInInspector]
	public GameObject backwheeleffect;

	public GameObject frontwheeleffect;

	public int variable;

	private Vehicle2D _vehicle;

	public GUISkin gameplayskin;

	private bool ispause;

	public Texture pauseBG;

	public Texture finishBG;

	public Texture gameoverBG;

	/// <summary>
	/// Public and static, so Start resets it on each level load, because static fields outlive
	/// scene reloads. Together with finish.finishbool it selects the finish or game-over panel.
	/// </summary>
	public static bool finish_gameover_bool;

	public static bool main_objectoff_bool;

	/// <summary>
	/// Stage of the stats reveal, from 0 to 5, set by once1 to once5. Each stage draws one more
	/// line.
	/// </summary>
	private int finish_gameover;

	private float fuel;

	/// <summary>
	/// Seconds of fuel left. Start resets it to 15 and Update subtracts frame time from it.
	/// </summary>
	public static float timer_feul = 15f;

	public GameObject rightkey;

	public GameObject leftkey;

	private bool music_bool;

	/// <summary>
	/// Frames the throttle key has been held on desktop; the engine sound restarts when it reads 1.
	/// </summary>
	private int i;

	public AudioClip coins;

	public AudioClip hit_sound;

	public AudioClip feul_sound;

	public AudioClip crashed_sound;

	public AudioClip engine_start_sound;

	public AudioClip display_digits;

	private bool display_digit_bool;

	/// <summary>
	/// Call counts for once1 to once5. The digit sound plays only on each one's first call, and i5
	/// above 1 reveals the panel buttons.
	/// </summary>
	public static int i1;

	public static int i2;

	public static int i3;

	public static int i4;

	public static int i5;

	public GameObject point1;

	public GameObject point2;

	private BannerView banner;

	private InterstitialAd interstitial;

	/// <summary>
	/// Allows a single ad show per level load; Start sets it and the first show clears it.
	/// </summary>
	public static bool LevelAD = false;

	/// <summary>
	/// Builds a fresh interstitial and starts loading it. Loading completes in the background, so
	/// OnGUI checks IsLoaded before showing it.
	/// </summary>
	public void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		this.interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
	}

	private void OnDestroy()
	{
		// Each level load makes a new interstitial, so this one is released with its scene.
		this.interstitial.Destroy();
	}

	private void Start()
	{
		this.point1.SetActive(false);
		this.point2.SetActive(false);
		// Static state shared with other scripts keeps its value across scene reloads, so it is
		// reset here before play begins.
		V2DInputController.finish_gameover_bool = false;
		V2DInputController.timer_feul = 15f;
		V2DInputController.i1 = V2DInputController.i2 = V2DInputController.i3 = V2DInputController.i4 = V2DInputController.i5 = 0;
		this.vbool = true;
		this.RequestInterstitial();
		V2DInputController.LevelAD = true;
	}

	private void Update()
	{
		// Sound flags raised by other scripts are consumed here. Each plays its clip once and
		// clears its flag so it does not repeat next frame.
		if (AngarCamera.once_start_bool)
		{
			base.audio.Play(1000uL);
			base.audio.PlayOneShot(this.engine_start_sound);
			AngarCamera.once_start_bool = false;
		}
		if (downfall.coin_sound)
		{
			base.audio.Play(100uL);
			base.audio.PlayOneShot(this.coins);
			downfall.coin_sound = false;
		}
		if (downfall.feul_sound)
		{
			base.audio.Play(100uL);
			base.audio.PlayOneShot(this.feul_sound);
			downfall.feul_sound = false;
		}
		if (colliders.gameoverbool1)
		{
			// Cleared here like the flags above, so the crash sound plays once.
			base.audio.Play(5000uL);
			base.audio.PlayOneShot(this.crashed_sound);
			colliders.gameoverbool1 = false;
		}
		if (this.display_digit_bool)
		{
			base.audio.Play(10000uL);
			base.audio.PlayOneShot(this.display_digits);
			this.display_digit_bool = false;
		}
		V2DInputController.timer_feul -= Time.deltaTime;
		// While effect is 0, the throttle is treated as released every frame. W and S set it to 1
		// below.
		if (PlayerPrefs.GetInt("effect") == 0)
		{
			this.vbool = true;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			// Tilt follows the accelerometer's x axis scaled by 1.8, so a reading of 0.5 gives
			// 0.9.
			this.h = (float)(Input.acceleration.x * 1.8);
			this.vehicle.SetTilt(this.h);
			int touchCount = Input.touchCount;
			// Torque is set once per touch, so with several touches the last one examined decides
			// it; a touch off both buttons sets 0.
			for (int i = 0; i < touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (this.btnRight.HitTest(touch.position))
				{
					this.vbool = false;
					this.v = 1f;
					this.vehicle.SetTorque(this.v);
				}
				else if (this.btnLeft.HitTest(touch.position))
				{
					this.vbool = false;
					this.v = -1f;
					this.vehicle.SetTorque(this.v);
				}
				else
				{
					this.v = 0f;
					this.vehicle.SetTorque(this.v);
				}
			}
			// With no touches there is no throttle.
			if (touchCount == 0)
			{
				this.v = 0f;
				this.vehicle.SetTorque(this.v);
			}
		}
		else
		{
			// Key-down sets a value and clears vbool or hbool, and key-up sets the flag again so
			// the checks below reset the value. Torque and tilt therefore apply only while a key
			// is held.
			if (Input.GetKeyDown(KeyCode.W))
			{
				PlayerPrefs.SetInt("effect", 1);
				this.v = 50f;
				this.frontwheeleffect = GameObject.FindGameObjectWithTag("effect");
				if (this.frontwheeleffect != null)
				{
					this.frontwheeleffect.particleEmitter.emit = true;
				}
				this.vbool = false;
			}
			if (Input.GetKeyUp(KeyCode.W))
			{
				this.frontwheeleffect = GameObject.FindGameObjectWithTag("effect");
				if (this.frontwheeleffect != null)
				{
					this.frontwheeleffect.particleEmitter.emit = false;
				}
				this.vbool = true;
			}
			if (Input.GetKeyDown(KeyCode.S))
			{
				PlayerPrefs.SetInt("effect", 1);
				this.v = -50f;
				this.vbool = false;
			}
			if (Input.GetKeyUp(KeyCode.S))
			{
				this.vbool = true;
			}
			if (Input.GetKeyDown(KeyCode.A))
			{
				this.h = 3f;
				this.hbool = false;
			}
			if (Input.GetKeyUp(KeyCode.A))
			{
				this.hbool = true;
			}
			if (Input.GetKeyDown(KeyCode.D))
			{
				this.h = -1f;
				this.hbool = false;
			}
			if (Input.GetKeyUp(KeyCode.D))
			{
				this.hbool = true;
			}
			// Trace: on the frame W is pressed, i is 0 and becomes 1 further down. On the next
			// frame this check restarts the engine sound, and i keeps climbing until release
			// resets it to 0.
			if (this.i == 1)
			{
				base.audio.Play();
			}
			if (this.vbool)
			{
				this.i = 0;
				this.frontwheeleffect = GameObject.FindGameObjectWithTag("effect");
				if (this.frontwheeleffect != null)
				{
					this.frontwheeleffect.particleEmitter.emit = false;
				}
				this.v = 0f;
			}
			if (!this.vbool)
			{
				this.i++;
				this.frontwheeleffect = GameObject.FindGameObjectWithTag("effect");
				if (this.frontwheeleffect != null)
				{
					this.frontwheeleffect.particleEmitter.emit = true;
				}
			}
			if (this.hbool)
			{
				this.h = 0f;
			}
			// Space brakes while held and releases the wheels when let go.
			if (Input.GetKeyDown(KeyCode.Space))
			{
				this.vehicle.StepOnBrake();
			}
			if (Input.GetKeyUp(KeyCode.Space))
			{
				this.vehicle.ReleaseWheels();
			}
			// Torque and tilt are applied every frame, zeros included, so driving stops as soon as
			// the keys are released.
			this.vehicle.SetTorque(this.v);
			this.vehicle.SetTilt(this.h);
		}
	}

	private void OnGUI()
	{
		if (!V2DInputController.finish_gameover_bool && !this.ispause)
		{
			if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.015f, Screen.width * 0.3f, Screen.height * 0.08f), string.Empty, this.gameplayskin.customStyles[8]))
			{
			}
			// When totalX equals totaldistance, the bar spans 0.27 of the screen width; halfway
			// gives 0.135.
			this.progress = downfall.totalX * 0.27f / downfall.totaldistance;
			// The progress > 0 test keeps a zero or negative-width bar from being drawn.
			if (this.progress > 0f && GUI.Button(new Rect(Screen.width * 0.0175f, Screen.height * 0.07f, Screen.width * this.progress, Screen.height * 0.016f), string.Empty, this.gameplayskin.customStyles[9]))
			{
			}
			if (!V2DInputController.finish_gameover_bool && !colliders.order_bool)
			{
				// Fuel bar width as a fraction of screen width. It is negative so the bar grows
				// leftward from x = 0.975: 15 s left gives -0.1905 and 0 s gives 0. The bar stops
				// updating while colliders.order_bool is set.
				this.fuel = -0.0127f * V2DInputController.timer_feul;
			}
			// A value of -0.130822 corresponds to about 10.3 s of fuel left (0.130822 / 0.0127),
			// so finishing with more fuel than that unlocks the fuel achievement.
			if (finish.finishbool && this.fuel < -0.130822f)
			{
				PlayerPrefs.SetInt("50 percent feul", 1);
			}
			// Positive fuel means the timer has gone below zero, which ends the run.
			if (this.fuel > 0f)
			{
				V2DInputController.finish_gameover_bool = true;
			}
			if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.015f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.gameplayskin.customStyles[5]))
			{
			}
			if (this.fuel < 0f)
			{
				// Beyond 0.05 of the screen width, about 3.9 s of fuel, style 6 is used; below
				// that, style 7.
				if (this.fuel < -0.05f)
				{
					if (GUI.Button(new Rect(Screen.width * 0.975f, Screen.height * 0.05f, Screen.width * this.fuel, Screen.height * 0.08f), string.Empty, this.gameplayskin.customStyles[6]))
					{
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.975f, Screen.height * 0.05f, Screen.width * this.fuel, Screen.height * 0.08f), string.Empty, this.gameplayskin.customStyles[7]))
				{
				}
			}
		}
		if (!V2DInputController.finish_gameover_bool && !this.ispause)
		{
			// Escape or the pause button freezes the game by setting timeScale to 0. Each
			// pause-panel button sets it back to 1.
			if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.1f, Screen.width * 0.05f, Screen.height * 0.08f), string.Empty, this.gameplayskin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
			{
				this.ispause = true;
				Time.timeScale = 0f;
			}
		}
		if (this.ispause)
		{
			// The on-screen drive keys are hidden while paused; resume and restart show them
			// again.
			this.rightkey.SetActive(false);
			this.leftkey.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width * 0.21f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.9f), this.pauseBG);
			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[1]))
			{
				Time.timeScale = 1f;
				this.ispause = false;
				this.rightkey.SetActive(true);
				this.leftkey.SetActive(true);
			}
			if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[4]))
			{
				this.rightkey.SetActive(true);
				this.leftkey.SetActive(true);
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1f;
				this.ispause = false;
			}
			if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[2]))
			{
				Application.LoadLevel(0);
				Time.timeScale = 1f;
				this.ispause = false;
			}
			// The first panel to appear while the ad is loaded shows it. Clearing LevelAD stops
			// the other panels from showing it again before the next level load.
			if (V2DInputController.LevelAD && this.interstitial.IsLoaded())
			{
				this.interstitial.Show();
				V2DInputController.LevelAD = false;
			}
		}
		if (V2DInputController.finish_gameover_bool && finish.finishbool)
		{
			this.point1.SetActive(true);
			this.point2.SetActive(true);
			GUI.DrawTexture(new Rect(Screen.width * 0.21f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.9f), this.finishBG);
			// The buttons appear only after once5 has run at least twice, which is after the last
			// stat line has begun to show.
			if (V2DInputController.i5 > 1)
			{
				if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[3]))
				{
					Time.timeScale = 1f;
					this.ispause = false;
					V2DInputController.finish_gameover_bool = false;
					// Loads the scene with the next build index.
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[4]))
				{
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1f;
					this.ispause = false;
					V2DInputController.finish_gameover_bool = false;
				}
				if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[2]))
				{
					Application.LoadLevel(0);
					this.ispause = false;
					V2DInputController.finish_gameover_bool = false;
				}
			}
			if (V2DInputController.LevelAD && this.interstitial.IsLoaded())
			{
				this.interstitial.Show();
				V2DInputController.LevelAD = false;
			}
		}
		if (V2DInputController.finish_gameover_bool && !finish.finishbool)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.21f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.9f), this.gameoverBG);
			if (V2DInputController.i5 > 1)
			{
				if (GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[4]))
				{
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1f;
					this.ispause = false;
					V2DInputController.finish_gameover_bool = false;
				}
				if (GUI.Button(new Rect(Screen.width * 0.53f, Screen.height * 0.655f, Screen.width * 0.13f, Screen.height * 0.22f), string.Empty, this.gameplayskin.customStyles[2]))
				{
					Application.LoadLevel(0);
					this.ispause = false;
					V2DInputController.finish_gameover_bool = false;
				}
			}
			if (V2DInputController.LevelAD && this.interstitial.IsLoaded())
			{
				this.interstitial.Show();
				V2DInputController.LevelAD = false;
			}
		}
		// OnGUI runs several times per frame, so Invoke schedules once1 repeatedly. Once stage 1
		// is reached, each pass also schedules once2, and so on up the stages, every call delayed
		// by 0.4 s of scaled time.
		if (V2DInputController.finish_gameover_bool)
		{
			this.rightkey.SetActive(false);
			this.leftkey.SetActive(false);
			base.Invoke("once1", 0.4f);
			if (this.finish_gameover >= 1)
			{
				base.Invoke("once2", 0.4f);
				GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.27f, Screen.width * 10, Screen.height * 10), "<color=black><size=35>" + PlayerPrefs.GetInt("bestscore") + "</size></color>");
			}
			if (this.finish_gameover >= 2)
			{
				base.Invoke("once3", 0.4f);
				GUI.Label(new Rect(Screen.width * 0.56f, Screen.height * 0.34f, Screen.width * 10, Screen.height * 10), "<color=black><size=35>" + PlayerPrefs.GetInt("totaljumps") + "</size></color>");
			}
			if (this.finish_gameover >= 3)
			{
				base.Invoke("once4", 0.4f);
				GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.41f, Screen.width * 10, Screen.height * 10), "<color=black><size=35>" + PlayerPrefs.GetFloat("maximum_jump") + "</size></color>");
			}
			if (this.finish_gameover >= 4)
			{
				base.Invoke("once5", 0.4f);
				GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.48f, Screen.width * 10, Screen.height * 10), "<color=black><size=35>" + PlayerPrefs.GetInt("total_x_distance") + "</size></color>");
			}
			if (this.finish_gameover >= 5)
			{
				GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.55f, Screen.width * 10, Screen.height * 10), "<color=black><size=35>" + PlayerPrefs.GetFloat("max_air_time") + "</size></color>");
			}
		}
	}

	/// <summary>
	/// Moves the reveal to stage 1 and flags the digit sound only on its first call. once2 to once5
	/// do the same for stages 2 to 5.
	/// </summary>
	private void once1()
	{
		this.finish_gameover = 1;
		V2DInputController.i1++;
		if (V2DInputController.i1 == 1)
		{
			this.display_digit_bool = true;
		}
	}

	private void once2()
	{
		V2DInputController.i2++;
		if (V2DInputController.i2 == 1)
		{
			this.display_digit_bool = true;
		}
		this.finish_gameover = 2;
	}

	private void once3()
	{
		V2DInputController.i3++;
		if (V2DInputController.i3 == 1)
		{
			this.display_digit_bool = true;
		}
		this.finish_gameover = 3;
	}

	private void once4()
	{
		V2DInputController.i4++;
		if (V2DInputController.i4 == 1)
		{
			this.display_digit_bool = true;
		}
		this.finish_gameover = 4;
	}

	private void once5()
	{
		V2DInputController.i5++;
		if (V2DInputController.i5 == 1)
		{
			this.display_digit_bool = true;
		}
		this.finish_gameover = 5;
	}

	/// <summary>
	/// Looks up the Vehicle2D on this object on first use and caches it; the object must carry one
	/// for Update to drive it.
	/// </summary>
	public Vehicle2D vehicle
	{
		get
		{
			if (this._vehicle == null)
			{
				this._vehicle = base.GetComponent<Vehicle2D>();
			}
			return this._vehicle;
		}
	}
}
