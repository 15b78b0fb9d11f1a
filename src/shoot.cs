/*
 * Runs a timed, checkpoint-based shooting round from the camera's point of view. Start resets the
 * shared static state and reads the round length and settings from PlayerPrefs. Update counts the
 * timer down and keeps the aiming ray on the camera, while OnGUI draws the HUD, the weapon and
 * scope buttons, and the pause, game-over and completion screens on every GUI pass. Pressing fire
 * starts the fire coroutine, which spends ammunition through bulletCount, raycasts along the ray,
 * disables hit targets and then calls clearCheck. clearCheck sets four checkpoint flags in order
 * and enables the next levelobject group each time, and OnGUI reads those flags to offer a move
 * button or the final screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shoot : MonoBehaviour
{
	public Ray ray;
	public RaycastHit hit;
	public GUISkin mySkin;
	public string textTime = "";
	int score, minutes, seconds, fraction;
	static public int bestScore;
	/// <summary>
	/// Reload count. bulletCount spends one each time the magazine empties, and OnGUI ends the game
	/// when it reaches 0. It is static, so it outlives scene loads, which is why Start resets it.
	/// </summary>
	public static int bulletsBag = 4;
	/// <summary>
	/// Rounds left in the current magazine, shown in the HUD as totalBullets/bulletsBag.
	/// </summary>
	public static int totalBullets = 6;
	/// <summary>
	/// myTimer holds the seconds left in the round. Start loads it from the "mytimer" key and
	/// Update lowers it.
	/// </summary>
	float SW, SH, myTimer = 0;
	Texture pointer, pauseBtn, fireBtn, fireBtnSlct;
	public Texture resumeBtn, replayBtn, menuBtn;
	Texture texBG, popupBg, greyRect, sniperBtn, sniperBtn2, aimSniper, weaponBtn;
	Texture Bg, gameOverBg, text;
	GameObject[] gos;
	public GameObject[] levelobject1, levelobject2, levelobject3, levelobject4;
	public GameObject bloodPrefab;
	public GameObject pistol, sniperGun;
	public GameObject Ragdoll, bonusBullets;
	public GameObject bgMusic, LvlFailSound, timerSound;
	public GameObject deer;
	/// <summary>
	/// These flags are static, so their values survive Application.LoadLevel; Start clears them for
	/// each new round.
	/// </summary>
	public static bool IsGameOver = false, Ispause = false;
	/// <summary>
	/// Checkpoint progress flags. clearCheck only sets them in order, and OnGUI picks the move
	/// button or the completion screen from the first one still false.
	/// </summary>
	bool clearFirstPoint, clearSecondPoint, clearThirdPoint, clearFourthPoint;
	public AnimationClip anim, reloadanim;
	bool weaponChange, sniperView, normalView;
	bool playCountDownStatus;
	public AudioClip shootSound, dieSound, noBulletSound, powerUpSound, checkpointClearSound, countdownAudio, reloadSound;
	public static bool isDie = false, nextCheckPoint;
	/// <summary>
	/// checkhit is recomputed on every GUI pass from the touch zone. fireBullet blocks firing from
	/// a checkpoint clear until its move button is pressed. showButton hides a move button once it
	/// has been used.
	/// </summary>
	bool checkhit, showButton = true, fireBullet = true;
	/// <summary>
	/// Camera pose applied by the first checkpoint's move button.
	/// </summary>
	Vector3 CamNextLocation;
	Quaternion CamNextRotation;
	Rect rect;
	public Material otherSkybox;
	public bool isDeathAds = true, showHeyzp = true, showAd = true;
	public Light light1, light2;
	
	public virtual void Awake ()
	{
		// These sounds start disabled here, before Start runs, so they play only once OnGUI
		// activates them.
		LvlFailSound.gameObject.SetActive (false);
		timerSound.gameObject.SetActive (false);
	}
	public virtual void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Time.timeScale keeps its value across scene loads, so a replay launched from a frozen
		// screen would otherwise stay stopped.
		Time.timeScale = 1f;
		isDie = false;
		SW = Screen.width;
		SH = Screen.height;
		// Font sizes scale with screen height; on a 1080-pixel-high screen, for example, styles 0
		// and 1 get (int)(1080*0.048) = 51.
		mySkin.customStyles [0].fontSize = (int)(Screen.height * 0.048f);
		mySkin.customStyles [1].fontSize = (int)(Screen.height * 0.048f);
		mySkin.customStyles [2].fontSize = (int)(Screen.height * 0.04f);
		mySkin.customStyles [3].fontSize = (int)(Screen.height * 0.065f);
		IsGameOver = false;
		Ispause = false;
		bulletsBag = 4;
		totalBullets = 6;
		sniperGun.gameObject.SetActive (false);
		// Seeds Score with the new round's score of 0 when no nonzero value is stored.
		if (PlayerPrefs.GetInt ("Score") == 0) 
		{
			PlayerPrefs.SetInt ("Score", score);
			PlayerPrefs.Save ();
		}
		// Normalises the Fire flag: any stored value other than exactly "False" is rewritten as
		// "True".
		if (PlayerPrefs.GetString ("Fire") == "False") 
		{
			PlayerPrefs.SetString ("Fire", "False");
			PlayerPrefs.Save ();
		}
		else
		{
			PlayerPrefs.SetString ("Fire", "True");
			PlayerPrefs.Save ();
		}
		// These MusicOn checks compare strings case-sensitively. Here only exactly "false" hides
		// the music, while Update tests "False" and OnGUI tests "True".
		if (PlayerPrefs.GetString ("MusicOn") == "false")
			bgMusic.gameObject.SetActive (false);
		else
			bgMusic.gameObject.SetActive (true);
		loadResources ();
		CamNextLocation = new Vector3 (5, 3.5f, -2);
		CamNextRotation = Quaternion.Euler (359, 87, 5.33f);
		// Round length in seconds. GetInt gives 0 for a missing key, and OnGUI's time-up check
		// treats that as the round already being over.
		myTimer = PlayerPrefs.GetInt ("mytimer");
	}
	public virtual void Update ()
	{
		// Time.deltaTime is 0 while timeScale is 0, so the countdown halts during pause, game over
		// and checkpoint freezes.
		myTimer -= Time.deltaTime;
		if (!IsGameOver) 
		{
			// Escape toggles pause. Pausing returns early, skipping this frame's ray update.
			// Unpausing restores the time scale and volume that OnGUI's pause block set to zero.
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				Ispause = !Ispause;
				nextCheckPoint = false;
				if (Ispause) 
				{
					showAd = true;
					if (showAd)
						showAd = false;
					if (bgMusic.gameObject.activeSelf == true)
						bgMusic.gameObject.SetActive (false);
					return;
				}
				else
				{
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
				}
			}
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") 
			bgMusic.gameObject.SetActive (false);
		// The ray follows the camera's current position and forward axis, so shots aim where the
		// camera looks, including after checkpoint moves.
		ray.origin = this.transform.position;
		ray.direction = this.transform.forward;
	}
	public virtual void OnGUI ()
	{
		// gos is refreshed on every pass. fire reads its length, so no round is spent while no
		// object tagged "target" exists.
		gos = GameObject.FindGameObjectsWithTag ("target");
		GUI.skin = mySkin;
		if (PlayerPrefs.GetString ("MusicOn") == "True") 
			if (!bgMusic.gameObject.activeSelf)
				bgMusic.gameObject.SetActive (true);
		int mins, secs;
		if (!Ispause) {
			// Touch zone at the right edge in Input.mousePosition's bottom-up coordinates. On
			// 1920x1080 it spans x 1728 to 1958 and y 216 to 378. Holding the button inside it
			// makes checkhit false.
			rect = new Rect (SW - (SW * 0.1f), Screen.height * 0.2f, SW * 0.12f, Screen.height * 0.15f);
			if (rect.Contains (Input.mousePosition) && Input.GetMouseButton (0)) checkhit = false; else checkhit = true;
			// Weapon, scope and pause controls are hidden during pause, game over, a pending
			// checkpoint move, and after the fourth checkpoint.
			if (!Ispause && !IsGameOver && !nextCheckPoint && !clearFourthPoint) {
				// Scope view draws the overlay and narrows the field of view to 17; its button
				// returns the view to 40 and hides the sniper model.
				if (sniperView) {
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), aimSniper);
					this.camera.fieldOfView = 17f;
					if (GUI.Button (new Rect (SW * 0, Screen.height - Screen.height * 0.47f, SW * 0.15f, Screen.height * 0.21f), sniperBtn, mySkin.customStyles[1])) 
					{
						sniperView = false;
						this.camera.fieldOfView = 40f;
						sniperGun.gameObject.SetActive (false);
					}
					normalView = true;
				}
				if (normalView) if (GUI.Button (new Rect (SW * 0, Screen.height - Screen.height * 0.47f, SW * 0.15f, Screen.height * 0.21f), sniperBtn, mySkin.customStyles[1])) sniperView = true;
				// The weapon button toggles weaponChange. While it is set, the sniper model shows
				// and the scope button is offered; when cleared, the pistol returns and scope view
				// is turned off.
				if (GUI.Button (new Rect (SW * 0.01f, Screen.height - Screen.height * 0.25f, SW * 0.15f, Screen.height * 0.18f), weaponBtn, mySkin.customStyles[1])) {
					weaponChange = !weaponChange;
					this.camera.fieldOfView = 40f;
				}
				if (weaponChange) 
				{
					if (GUI.Button (new Rect (SW * 0.01f, Screen.height - Screen.height * 0.25f, SW * 0.15f, Screen.height * 0.18f), sniperBtn2, mySkin.customStyles[1])) 
					{
					}
					pistol.gameObject.SetActive (false);
					sniperGun.gameObject.SetActive (true);
					if (GUI.Button (new Rect (SW * 0, Screen.height - Screen.height * 0.47f, SW * 0.15f, Screen.height * 0.21f), sniperBtn, mySkin.customStyles[1])) sniperView = true;
				}
				else
				{
					pistol.gameObject.SetActive (true);
					sniperGun.gameObject.SetActive (false);
					sniperView = false;
				}
				// Pause button; setting Ispause here lets the pause block below freeze time on
				// this same pass.
				if (GUI.Button (new Rect (Screen.width * 0, Screen.height * 0.09f, Screen.width * 0.07f, Screen.width * 0.07f), string.Empty, mySkin.customStyles[5])) Ispause = true;
			}
			if (!IsGameOver) {
				// Timer text example: a myTimer of 75.4 gives mins 1 and secs (int)15.4 = 15,
				// shown as "01 : 15".
				if (myTimer > 0) {
					mins = (int)(myTimer / 60);
					secs = (int)(myTimer % 60);
					textTime = string.Format ("{0:00} : {1:00}", mins, secs);
					GUI.DrawTexture (new Rect (SW * 0.42f, SH * 0, SW * 0.15f, SH * 0.07f), Bg);
					GUI.Label (new Rect (SW * 0.45f, SH * 0.01f, SW * 0.1f, SH * 0.2f), textTime, mySkin.customStyles[1]);
					// The countdown sound starts once, below 11 seconds. playCountDownStatus is
					// never cleared in this script, so it stays on until a scene load.
					if (myTimer < 11 && !playCountDownStatus && !clearFourthPoint && !IsGameOver && !Ispause) {
						print ("status" + playCountDownStatus);
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							timerSound.gameObject.SetActive (true);
						playCountDownStatus = true;
						print ("status =" + playCountDownStatus);
					}
				}
				GUI.DrawTexture (new Rect (SW * 0, Screen.height * 0, SW * 0.175f, Screen.height * 0.08f), Bg);
				GUI.Label (new Rect (SW * 0.017f, Screen.height * 0.015f, SW * 0.1f, Screen.height * 0.2f), "得分了 : " + score, mySkin.customStyles[1]);
				// bestScore is static and can still hold a previous round's value. If it exceeds
				// the current score, that value is written to BestScore and bestScore is reset to
				// the current score. Otherwise BestScore rises whenever the just-saved Score is
				// higher.
				PlayerPrefs.SetInt ("Score", score);
				PlayerPrefs.Save ();
				if (bestScore > score) 
				{
					PlayerPrefs.SetInt ("BestScore", bestScore);
					PlayerPrefs.Save ();
					bestScore = score;
				}
				else if (PlayerPrefs.GetInt ("BestScore") < PlayerPrefs.GetInt ("Score")) 
				{
					PlayerPrefs.SetInt ("BestScore", score);
					PlayerPrefs.Save ();
					bestScore = score;
				}
			}
			GUI.DrawTexture (new Rect (SW * 0.8f, Screen.height * 0, SW * 0.22f, Screen.height * 0.07f), Bg);
			GUI.Label (new Rect (SW * 0.82f, Screen.height * 0.01f, SW * 0.1f, Screen.height * 0.2f), "子弹 : " + totalBullets + "/" + bulletsBag, mySkin.customStyles[1]);
			// Each press flips the stored Fire flag and starts fire. While the touch zone is held,
			// the fireBtn button appears only when Fire is "False"; on every other pass the
			// fireBtnSlct button is drawn.
			if (!checkhit && fireBullet && !clearFourthPoint && !IsGameOver) 
			{
				checkhit = true;
				if (PlayerPrefs.GetString ("Fire") == "False") 
				{
					if (GUI.Button (new Rect (SW * 0.87f, Screen.height * 0.53f, SW * 0.13f, Screen.height * 0.22f), fireBtn, mySkin.customStyles[1])) 
					{
						PlayerPrefs.SetString ("Fire", "True");
						PlayerPrefs.Save ();
						StartCoroutine (fire ());
					}
				}
			}
			else
			{
				if (GUI.Button (new Rect (SW * 0.87f, Screen.height * 0.53f, SW * 0.13f, Screen.height * 0.22f), fireBtnSlct, mySkin.customStyles[1])) 
				{
					PlayerPrefs.SetString ("Fire", "False");
					PlayerPrefs.Save ();
					StartCoroutine (fire ());
				}
			}
			// Once myTimer reaches 0 or below, or the reloads run out, the game is over.
			if (myTimer <= 0 || bulletsBag == 0) 
			{
				// bulletsBag reaches 0 only through bulletCount's last-round case.
				Ispause = false;
				animation.Stop ("secondmove");
				animation.Stop ("thirdmove");
				IsGameOver = true;
				// The message goes to this object's components; DontRequireReceiver avoids an
				// error if none of them handles gameOver.
				gameObject.transform.SendMessage ("gameOver", SendMessageOptions.DontRequireReceiver);
			}
			// Completion screen: it freezes time and blocks firing. Replay loads scene 1 and menu
			// loads scene 0, each after restoring the time scale.
			if (clearFourthPoint) 
			{
				checkhit = true;
				Ispause = false;
				fireBullet = false;
				if (bgMusic.gameObject.activeSelf == true)
					bgMusic.gameObject.SetActive (false);
				Time.timeScale = 0;
				IsGameOver = false;
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
				GUI.DrawTexture (new Rect (SW * 0.15f, Screen.height * 0.2f, SW * 0.7f, Screen.height * 0.6f), Bg);
				GUI.DrawTexture (new Rect (SW * 0.29f, Screen.height * 0.38f, SW * 0.4f, Screen.height * 0.08f), text);
				if (GUI.Button (new Rect (SW * 0.26f, Screen.height * 0.54f, SW * 0.155f, Screen.height * 0.199f), replayBtn, mySkin.customStyles[1])) {
					Ispause = false;
					LvlFailSound.gameObject.SetActive (false);
					timerSound.gameObject.SetActive (false);
					Time.timeScale = 1;
					Application.LoadLevel (1);
				}
				if (GUI.Button (new Rect (SW * 0.6f, Screen.height * 0.54f, SW * 0.12f, Screen.height * 0.1f), menuBtn, mySkin.customStyles[1])) {
					Ispause = false;
					Time.timeScale = 1;
					Application.LoadLevel (0);
				}
			}

		}
		// Game-over screen, redrawn on every pass. It silences the timer and music, plays the fail
		// sound when music is on, freezes time and stops the camera animations.
		if (IsGameOver) 
		{
			if (showAd)
				showAd = false;
			Ispause = false;
			timerSound.gameObject.SetActive (false);
			if (bgMusic.gameObject.activeSelf == true)
				bgMusic.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("MusicOn") == "True")
				LvlFailSound.gameObject.SetActive (true);
			Time.timeScale = 0;
			animation.Stop ("walk");
			animation.Stop ("run");
			animation.Stop ("thirdmove");
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.7f, Screen.height * 0.6f), gameOverBg);
			if (GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.54f, Screen.width * 0.155f, Screen.height * 0.199f), replayBtn, mySkin.customStyles[1])) 
			{
				Ispause = false;
				Application.LoadLevel (1);
				Time.timeScale = 1;
			}
			if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.54f, Screen.width * 0.12f, Screen.height * 0.1f), menuBtn, mySkin.customStyles[1])) 
			{
				Ispause = false;
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}
		// The pause overlay zeroes time and volume on every pass, and each of its three buttons
		// restores both.
		if (Ispause) 
		{
			Time.timeScale = 0;
			AudioListener.volume = 0;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.7f, Screen.height * 0.6f), Bg);
			// Shows the stored BestScore rather than the static bestScore field.
			GUI.Label (new Rect (Screen.width * 0.335f, Screen.height * 0.32f, Screen.width * 0.1f, Screen.height * 0.2f), "最佳音乐 : " + PlayerPrefs.GetInt ("BestScore"), mySkin.customStyles[3]);
			if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.53f, Screen.width * 0.15f, Screen.height * 0.17f), resumeBtn, mySkin.customStyles[1])) 
			{
				Ispause = false;
				AudioListener.volume = 1f;
				Time.timeScale = 1f;
			}
			if (GUI.Button (new Rect (Screen.width * 0.24f, Screen.height * 0.53f, Screen.width * 0.15f, Screen.height * 0.17f), replayBtn, mySkin.customStyles[1])) 
			{
				Ispause = false;
				LvlFailSound.gameObject.SetActive (false);
				timerSound.gameObject.SetActive (false);
				AudioListener.volume = 1f;
				Time.timeScale = 1;
				Application.LoadLevel (1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.53f, Screen.width * 0.11f, Screen.height * 0.09f), menuBtn, mySkin.customStyles[1])) 
			{
				Ispause = false;
				AudioListener.volume = 1f;
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}
		// After each checkpoint, its move button unfreezes time, allows firing again, plays the
		// next camera animation and places the camera. The first one also swaps the skybox and
		// sets both lights to white.
		if (!IsGameOver)
		if (clearFirstPoint && !clearSecondPoint) 
		{
			if (showButton)
				if (GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.1f), "首先检查点晴。点击要移动", mySkin.customStyles[2])) 
				{
					RenderSettings.skybox = otherSkybox;
					light1.color = Color.white;
					light2.color = Color.white;
					Time.timeScale = 1;
					fireBullet = true;
					animation.Play ("firstmove");
					this.transform.position = CamNextLocation;
					this.transform.rotation = CamNextRotation;
					// Hides the button until clearCheck sets showButton again on the next clear.
					showButton = false;
					nextCheckPoint = false;
				}
		} 
		else if (clearFirstPoint && clearSecondPoint && !clearThirdPoint) 
		{
			if (showButton)
				if (GUI.Button (new Rect (SW * 0.26f, Screen.height * 0.3f, SW * 0.5f, Screen.height * 0.1f), "第二个检查点晴。点击要移动", mySkin.customStyles[2])) 
				{
					Time.timeScale = 1;
					fireBullet = true;
					animation.Play ("secondmove");
					this.transform.position = new Vector3 (7.56f, 3.3f, 0.02f);
					this.transform.rotation = Quaternion.Euler (7.5f, 276.25f, 0);
					showButton = false;
					nextCheckPoint = false;
				}
		} 
		else if (clearFirstPoint && clearSecondPoint && clearThirdPoint && !clearFourthPoint) 
		{
			if (showButton)
				if (GUI.Button (new Rect (SW * 0.26f, SH * 0.3f, SW * 0.5f, SH * 0.1f), " 第三个检查点清除。点击要移动", mySkin.customStyles[2])) 
				{
					Time.timeScale = 1;
					fireBullet = true;
					animation.Play ("thirdmove");
					this.transform.position = new Vector3 (7.56f, 3.3f, 0.02f);
					this.transform.rotation = Quaternion.Euler (3.18f, 53.75f, 0);
					showButton = false;
					nextCheckPoint = false;
				}
		}
	}
	/// <summary>
	/// Coroutine started by the fire buttons. It goes ahead only while firing is allowed, the round
	/// is live, time remains, both ammunition counts are positive and at least one target exists.
	/// Hits within 100 units on a "target" score 10 points; hits on a "bonus" add two reloads.
	/// </summary>
	public virtual IEnumerator fire ()
	{
		if (fireBullet)
			if (!IsGameOver)
				if (myTimer > 0)
					if (totalBullets > 0 && bulletsBag > 0) 
					{
						if (gos.Length > 0) 
						{
							if (PlayerPrefs.GetString ("MusicOn") == "True")
								audio.PlayOneShot (shootSound);
							pistol.animation.Play ("TTFire");
							sniperGun.animation.Play ("Shoot");
							// The round is spent before the raycast, so a miss still uses it.
							bulletCount ();
							if (Physics.Raycast (ray, out hit, 100)) 
							{
								Debug.DrawLine (ray.origin, hit.point);
								if (hit.collider.tag == "target") 
								{
									hit.transform.gameObject.SetActive (false);
									// The ragdoll is placed at the hit point's x and z with height
									// fixed at 0.5 and turned toward the surface normal, and it is
									// destroyed after one second.
									Quaternion rotate = Quaternion.FromToRotation (Vector3.fwd, hit.normal);
									GameObject go = (GameObject)Instantiate (Ragdoll, new Vector3 (hit.point.x, 0.5f, hit.point.z), rotate);
									Instantiate (bloodPrefab, hit.point, rotate);
									if (PlayerPrefs.GetString ("MusicOn") == "True")
										audio.PlayOneShot (dieSound);
									Destroy (go, 1);
									score = score + 10;
									// WaitForSeconds uses scaled time, so the checkpoint check
									// waits out any pause before running.
									yield return new WaitForSeconds (1);
									clearCheck ();
								} 
								else if (hit.collider.tag == "bonus") 
								{
									bulletsBag += 2;
									if (PlayerPrefs.GetString ("MusicOn") == "True")
										audio.PlayOneShot (powerUpSound);
									bonusBullets.gameObject.SetActive (false);
								}
							}
						}
					} 
					else if (totalBullets == 0 && bulletsBag == 0)
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (noBulletSound);
	}
	/// <summary>
	/// Each branch checks whether every object in the current group is inactive, using indices 0–2
	/// of levelobject1 and 0–4 of each later group. The first three clears freeze time, block
	/// firing, flag a pending move and enable the next group. The fourth only sets
	/// clearFourthPoint, and OnGUI's completion screen then freezes the game.
	/// </summary>
	public virtual void clearCheck ()
	{
		if (!clearFirstPoint) 
		{
			print ("all deer destroyed");
			if (!levelobject1 [0].activeSelf && !levelobject1 [1].activeSelf && !levelobject1 [2].activeSelf) 
			{
				Time.timeScale = 0;
				if (showHeyzp)
					showHeyzp = false;
				clearFirstPoint = true;
				fireBullet = false;
				// Stores Fire as "False" so that, on the held-zone path, OnGUI draws the fireBtn
				// variant after the move.
				PlayerPrefs.SetString ("Fire", "False");
				PlayerPrefs.Save ();
				nextCheckPoint = true;
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (checkpointClearSound);
				if (clearFirstPoint && !clearSecondPoint) 
				{
					bonusBullets.SetActive (true);
					levelobject2 [0].SetActive (true);
					levelobject2 [1].SetActive (true);
					levelobject2 [2].SetActive (true);
					levelobject2 [3].SetActive (true);
					levelobject2 [4].SetActive (true);
				}
			}
		} 
		else if (clearFirstPoint && !clearSecondPoint) 
		{
			if (!levelobject2 [0].activeSelf && !levelobject2 [1].activeSelf && !levelobject2 [2].activeSelf && !levelobject2 [3].activeSelf && !levelobject2 [4].activeSelf) 
			{
				Time.timeScale = 0;
				showHeyzp = true;
				if (showHeyzp)
					showHeyzp = false;
				clearSecondPoint = true;
				fireBullet = false;
				showButton = true;
				nextCheckPoint = true;
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (checkpointClearSound);
				if (clearSecondPoint && !clearThirdPoint && nextCheckPoint) 
				{
					levelobject3 [0].SetActive (true);
					levelobject3 [1].SetActive (true);
					levelobject3 [2].SetActive (true);
					levelobject3 [3].SetActive (true);
					levelobject3 [4].SetActive (true);
				}
			}
		} 
		else if (clearFirstPoint && clearSecondPoint && !clearThirdPoint) 
		{
			if (!levelobject3 [0].activeSelf && !levelobject3 [1].activeSelf && !levelobject3 [2].activeSelf && !levelobject3 [3].activeSelf && !levelobject3 [4].activeSelf) 
			{
				Time.timeScale = 0;
				showHeyzp = true;
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (checkpointClearSound);
				clearThirdPoint = true;
				fireBullet = false;
				showButton = true;
				nextCheckPoint = true;
				if (showHeyzp)
					showHeyzp = false;
				if (clearSecondPoint && clearThirdPoint && !clearFourthPoint && nextCheckPoint) 
				{
					levelobject4 [0].SetActive (true);
					levelobject4 [1].SetActive (true);
					levelobject4 [2].SetActive (true);
					levelobject4 [3].SetActive (true);
					levelobject4 [4].SetActive (true);
				}
			}
		} 
		else if (clearThirdPoint && !clearFourthPoint) 
		{
			if (!levelobject4 [0].activeSelf && !levelobject4 [1].activeSelf && !levelobject4 [2].activeSelf && !levelobject4 [3].activeSelf && !levelobject4 [4].activeSelf) 
			{
				clearFourthPoint = true;
				showHeyzp = true;
				if (showHeyzp) showHeyzp = false;
			}
		}
	}
	/// <summary>
	/// Spends one round and reloads when the magazine empties. From the starting 6/4: after six
	/// shots it reads 6/3, then 6/2 and 6/1. At 1/1 the next shot gives 0/0, so a full round allows
	/// 24 shots.
	/// </summary>
	public virtual void bulletCount ()
	{
		if (bulletsBag == 1 && totalBullets == 1)
		{
			bulletsBag = 0;
			totalBullets--;
		}
		else
		{
			if (bulletsBag == 0 && totalBullets == 0)
				return;
			totalBullets--;
			if (totalBullets == 0 && bulletsBag > 0) 
			{
				bulletsBag--;
				totalBullets = 6;
				pistol.animation.Play ("TTReload");
				sniperGun.animation.Play ("Bolt");
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (reloadSound);
			}
		}
	}
	/// <summary>
	/// Loads the HUD textures by name from a Resources folder. Start calls it before the first
	/// OnGUI pass draws them.
	/// </summary>
	public virtual void loadResources ()
	{
		pointer = (Texture)Resources.Load ("texPointer", typeof(Texture));
		pauseBtn = (Texture)Resources.Load ("pauseBtn", typeof(Texture));
		fireBtn = (Texture)Resources.Load ("fire_selector", typeof(Texture));
		fireBtnSlct = (Texture)Resources.Load ("fire", typeof(Texture));
		texBG = (Texture)Resources.Load ("texBG", typeof(Texture));
		popupBg = (Texture)Resources.Load ("popupBg", typeof(Texture));
		greyRect = (Texture)Resources.Load ("greyRect", typeof(Texture));
		aimSniper = (Texture)Resources.Load ("aimSniper", typeof(Texture));
		sniperBtn = (Texture)Resources.Load ("sniperBtn", typeof(Texture));
		sniperBtn2 = (Texture)Resources.Load ("sniper", typeof(Texture));
		weaponBtn = (Texture)Resources.Load ("gun", typeof(Texture));
		Bg = (Texture)Resources.Load ("Bg", typeof(Texture));
		gameOverBg = (Texture)Resources.Load ("gameOver", typeof(Texture));
		text = (Texture)Resources.Load ("textcngrats", typeof(Texture));
	}
}
