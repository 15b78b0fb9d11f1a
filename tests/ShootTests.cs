// One test for each thing the level does, each playing the example's level through the stand-in's
// frames, then the rules that these rest on. The stand-in's state is static, so the tests run one at a time.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ShootTests
{
	// Where the buttons are on the 800 x 600 screen.
	const float fireX = 748, fireY = 384, pauseX = 28, pauseY = 82, weaponX = 68, weaponY = 504, scopeX = 60, scopeY = 381;
	/// <summary>
	/// These are GUI coordinates, origin top left; Engine.Click flips them with Screen.height, so
	/// they hold only once Level.Load has set the 600-pixel height.
	/// </summary>
	const float bannerX = 408, bannerY = 210, resumeX = 540, resumeY = 369, pauseReplayX = 252, pauseReplayY = 369, pauseMenuX = 396, pauseMenuY = 345;
	const float panelReplayX = 270, panelReplayY = 383, panelMenuX = 528, panelMenuY = 354;

	/// <summary>
	/// Begin points the console here, so the sound lines that AudioSource writes can be read back.
	/// </summary>
	readonly StringWriter console = new StringWriter ();
	shoot level;

	/// <summary>
	/// Added to the camera, it counts the gameOver messages sent there; the stub finds private
	/// methods by reflection too.
	/// </summary>
	class GameOverReceiver : MonoBehaviour
	{
		public int messages;
		void gameOver ()
		{
			messages++;
		}
	}

	/// <summary>Stores what the level menu would, as on a fresh start of the program, and starts the level.</summary>
	void Begin (int seconds = 60, string music = "True")
	{
		Console.SetOut (console);
		console.GetStringBuilder ().Clear ();
		// DeleteAll empties only the in-memory values, so neither an earlier test nor a
		// playerprefs.txt in the working folder carries over.
		PlayerPrefs.DeleteAll ();
		// With seconds of 0, mytimer stays unset and GetInt reads it as 0.
		if (seconds > 0)
			PlayerPrefs.SetInt ("mytimer", seconds);
		PlayerPrefs.SetString ("MusicOn", music);
		// These statics and the time scale outlive a reload, and a banner or the pause leaves
		// timeScale at 0.
		shoot.bestScore = 0;
		shoot.nextCheckPoint = false;
		Time.timeScale = 1;
		level = Level.Load ();
		Engine.Frame (0.1f);
	}
	/// <summary>A frame with the click, then a repaint, as the example does.</summary>
	void Click (float x, float y)
	{
		Engine.Click (x, y);
		// The click is taken in this frame's OnGUI and ends with it; the zero-second frame then
		// redraws what the click changed without moving time.
		Engine.Frame (0.1f);
		Engine.Frame (0);
	}
	void Press (KeyCode key)
	{
		Engine.Press (key);
		Engine.Frame (0.1f);
	}
	void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			Engine.Frame (0.1f);
	}
	void Shoot (GameObject target)
	{
		level.transform.LookAt (target.transform.position);
		Click (fireX, fireY);
	}
	void ClearWave (GameObject[] wave)
	{
		foreach (GameObject deer in wave)
			Shoot (deer);
		// The 1.5 s also cover the ragdoll clones, which the kill test finds gone by then.
		Wait (1.5f);
	}
	static bool Shows (string what)
	{
		// Draws are cleared every frame, so this sees only the last frame's GUI and matches exact
		// text or texture names.
		return Engine.draws.Any (d => d.what == what);
	}
	/// <summary>The success and game-over panels: replay asks for the level again, menu for the menu.</summary>
	void ReplayAndMenuLoadTheirLevels ()
	{
		Click (panelReplayX, panelReplayY);
		Assert.Equal (1, Engine.requestedLevel);
		Click (panelMenuX, panelMenuY);
		Assert.Equal (0, Engine.requestedLevel);
	}
	string Bullets ()
	{
		// Read as magazine/bag, so a fresh round shows 6/4.
		return shoot.totalBullets + "/" + shoot.bulletsBag;
	}

	[Fact]
	public void StartingARoundResetsItLoadsTheArtAndShowsTheHud ()
	{
		shoot.IsGameOver = shoot.Ispause = true;
		shoot.totalBullets = shoot.bulletsBag = 0;
		Begin ();
		Assert.Equal ("6/4", Bullets ());
		Assert.False (shoot.IsGameOver || shoot.Ispause);
		Assert.Equal (28, level.mySkin.customStyles [0].fontSize);
		Assert.Equal (39, level.mySkin.customStyles [3].fontSize);
		Assert.Equal ("True", PlayerPrefs.GetString ("Fire"));
		Assert.True (level.bgMusic.activeSelf);
		Assert.True (Shows ("fire") && Shows ("gun") && Shows ("Bg"));
		Assert.True (Shows ("00 : 59") && Shows ("得分了 : 0") && Shows ("子弹 : 6/4"));
	}

	[Fact]
	public void TheCountdownShowsMinutesAndSecondsSoundsUnder11SecondsAndEndsTheRound ()
	{
		Begin (75);
		Assert.True (Shows ("01 : 14"));
		// Begin's frame has used 0.1 s of 75, shown as 01 : 14; at 63.6 s the timer sound is still
		// off, at 64.6 s the clock reads 00 : 10 and it plays, at 74.6 s it reads 00 : 00, and
		// only at 75.1 s is the round over.
		Wait (63.5f);
		Assert.False (level.timerSound.activeSelf);
		Wait (1);
		Assert.True (Shows ("00 : 10"));
		Assert.True (level.timerSound.activeSelf);
		Wait (10);
		Assert.True (Shows ("00 : 00"));
		Assert.False (shoot.IsGameOver);
		Wait (0.5f);
		Assert.True (shoot.IsGameOver);
		Assert.True (Shows ("gameOver"));
	}

	[Fact]
	public void AShotKillsTheDeerItHitsWithin100Units ()
	{
		Begin ();
		Shoot (level.levelobject1 [0]);
		Assert.False (level.levelobject1 [0].activeSelf);
		Assert.Contains ("sound: shootSound\nsound: dieSound", console.ToString ());
		Assert.True (level.pistol.animation.IsPlaying ("TTFire") && level.sniperGun.animation.IsPlaying ("Shoot"));
		Assert.Equal ("5/4", Bullets ());
		Assert.Equal (0.5f, GameObject.Find ("Ragdoll(Clone)").transform.position.y);
		Assert.NotNull (GameObject.Find ("blood(Clone)"));
		Assert.True (Shows ("得分了 : 10"));
		Assert.Equal (10, PlayerPrefs.GetInt ("Score"));
		Wait (1.5f);
		Assert.Null (GameObject.Find ("Ragdoll(Clone)"));
		// 150 units away is past the 100-unit reach, so this shot leaves the deer active.
		level.levelobject1 [1].transform.position = new Vector3 (0, 1, 150);
		Shoot (level.levelobject1 [1]);
		Assert.True (level.levelobject1 [1].activeSelf);
	}

	[Fact]
	public void TheMagazineReloadsFromTheBagAndTheLastBulletEndsTheRound ()
	{
		Begin ();
		// From the camera at (0, 3.5, -10) this aim points up past every target at y 1, so each
		// click spends a bullet and hits nothing.
		level.transform.LookAt (new Vector3 (0, 50, 0));
		// Six shots empty the magazine and reload it, 6/4 to 6/3; 17 more reach 1/1, and the 24th
		// shot leaves 0/0 and ends the round.
		for (int shot = 0; shot < 6; shot++)
			Click (fireX, fireY);
		Assert.Equal ("6/3", Bullets ());
		Assert.Contains ("sound: reloadSound", console.ToString ());
		Assert.True (level.pistol.animation.IsPlaying ("TTReload"));
		for (int shot = 0; shot < 17; shot++)
			Click (fireX, fireY);
		Assert.Equal ("1/1", Bullets ());
		Assert.False (shoot.IsGameOver);
		Click (fireX, fireY);
		Assert.Equal ("0/0", Bullets ());
		Assert.True (shoot.IsGameOver);
		Assert.True (Shows ("gameOver"));
	}

	[Fact]
	public void ShotsFollowTheAmmunitionRules ()
	{
		Begin ();
		level.transform.LookAt (new Vector3 (0, 50, 0));
		Click (fireX, fireY);
		Assert.Equal ("5/4", Bullets ());
		// Hitting the bonus still spends a bullet, 5 to 4, and adds two to the bag, 4 to 6.
		level.bonusBullets.SetActive (true);
		Shoot (level.bonusBullets);
		Assert.Equal ("4/6", Bullets ());
		Assert.False (level.bonusBullets.activeSelf);
		Assert.Contains ("sound: powerUpSound", console.ToString ());
		// With both counts at zero the shot kills nothing and only the empty sound plays.
		shoot.totalBullets = shoot.bulletsBag = 0;
		Shoot (level.levelobject1 [0]);
		Assert.True (level.levelobject1 [0].activeSelf);
		Assert.EndsWith ("sound: noBulletSound\n", console.ToString ());
		Begin ();
		// With every deer of the active wave hidden, the asserts show that a click fires no shot
		// and spends no bullet.
		foreach (GameObject deer in level.levelobject1)
			deer.SetActive (false);
		Engine.Frame (0.1f);
		Click (fireX, fireY);
		Assert.Equal ("6/4", Bullets ());
		Assert.DoesNotContain ("shootSound", console.ToString ());
	}

	[Fact]
	public void ClearingEachWaveMovesOnAndTheFourthShowsTheSuccessScreen ()
	{
		Begin ();
		ClearWave (level.levelobject1);
		Assert.Equal (0, Time.timeScale);
		Assert.True (level.levelobject2.All (d => d.activeSelf) && level.bonusBullets.activeSelf);
		Assert.True (Shows ("首先检查点晴。点击要移动"));
		Click (bannerX, bannerY);
		Assert.Equal (1, Time.timeScale);
		Assert.Same (level.otherSkybox, RenderSettings.skybox);
		Assert.Equal (Color.white, level.light1.color);
		// The banner click moves the camera to the next stand at (5, 3.5, -2).
		Assert.Equal ("(5.0, 3.5, -2.0)", level.transform.position.ToString ());
		ClearWave (level.levelobject2);
		Assert.True (Shows ("第二个检查点晴。点击要移动"));
		Click (bannerX, bannerY);
		ClearWave (level.levelobject3);
		Assert.True (Shows (" 第三个检查点清除。点击要移动"));
		Click (bannerX, bannerY);
		Assert.True (level.levelobject4.All (d => d.activeSelf));
		ClearWave (level.levelobject4);
		Assert.True (Shows ("textcngrats"));
		// The 18 deer of the four waves, 3 + 5 + 5 + 5, at 10 each give 180.
		Assert.True (Shows ("得分了 : 180"));
		ReplayAndMenuLoadTheirLevels ();
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResumedByButtonOrEscape ()
	{
		Begin ();
		Click (pauseX, pauseY);
		Assert.True (shoot.Ispause);
		Assert.Equal (0, Time.timeScale + AudioListener.volume);
		Assert.True (Shows ("最佳音乐 : 0"));
		Click (resumeX, resumeY);
		Assert.False (shoot.Ispause);
		Assert.Equal (2, Time.timeScale + AudioListener.volume);
		// Escape opens the pause panel, drawn with its resume button, and a second Escape closes
		// it.
		Press (KeyCode.Escape);
		Assert.True (Shows ("resumeBtn"));
		Press (KeyCode.Escape);
		Assert.False (shoot.Ispause);
		Assert.Equal (1, Time.timeScale);
		Click (pauseX, pauseY);
		Click (pauseReplayX, pauseReplayY);
		Assert.Equal (1, Engine.requestedLevel);
		Click (pauseX, pauseY);
		Click (pauseMenuX, pauseMenuY);
		Assert.Equal (0, Engine.requestedLevel);
	}

	[Fact]
	public void TimeUpEndsTheRoundWithTheGameOverPanel ()
	{
		Begin (2);
		GameOverReceiver receiver = level.gameObject.AddComponent<GameOverReceiver> ();
		Wait (2);
		Assert.True (shoot.IsGameOver);
		Assert.True (receiver.messages > 0);
		Assert.True (level.LvlFailSound.activeSelf);
		Assert.False (level.bgMusic.activeSelf);
		Assert.True (Shows ("gameOver"));
		ReplayAndMenuLoadTheirLevels ();
	}

	[Fact]
	public void TheWeaponButtonSwapsGunsAndTheScopeButtonZoomsInAndOut ()
	{
		Begin ();
		Click (weaponX, weaponY);
		Assert.False (level.pistol.activeSelf);
		Assert.True (level.sniperGun.activeSelf);
		Click (scopeX, scopeY);
		Assert.True (Shows ("aimSniper"));
		Assert.Equal (17, level.camera.fieldOfView);
		Click (scopeX, scopeY);
		Assert.False (Shows ("aimSniper"));
		Assert.Equal (40, level.camera.fieldOfView);
		Click (weaponX, weaponY);
		Assert.True (level.pistol.activeSelf);
		Assert.False (level.sniperGun.activeSelf);
	}

	[Fact]
	public void TheBestScoreIsKeptWhenARoundScoresLessAndRaisedWhenItScoresMore ()
	{
		Begin ();
		Shoot (level.levelobject1 [0]);
		Shoot (level.levelobject1 [1]);
		Click (pauseX, pauseY);
		Click (pauseReplayX, pauseReplayY);
		// Replay only sets requestedLevel, so the test loads the level itself, as the example
		// does; the pause panel then shows the first round's 20 as the best.
		level = Level.Load ();
		Engine.Frame (0.1f);
		Shoot (level.levelobject1 [0]);
		Click (pauseX, pauseY);
		Assert.True (Shows ("最佳音乐 : 20"));
		Click (resumeX, resumeY);
		Shoot (level.levelobject1 [1]);
		Shoot (level.levelobject1 [2]);
		Assert.Equal (30, PlayerPrefs.GetInt ("BestScore"));
	}

	[Fact]
	public void TheBestScoreSurvivesARestartOfTheProgram ()
	{
		// Both runs share a fresh working folder, so the second run reads the playerprefs.txt that
		// the first saved, and its Escape opens the pause panel with the best score.
		string folder = Directory.CreateTempSubdirectory ().FullName;
		Play (folder, "aim -4 1 10\nclick 748 384\n");
		Assert.Contains ("最佳音乐 : 10", Play (folder, "esc\n"));
	}
	static string Play (string folder, string input)
	{
		// example.dll is looked for beside the test build; with no arguments the example stores a
		// 60-second round with music on.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "example.dll")) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process program = Process.Start (start))
		{
			program.StandardInput.Write (input);
			program.StandardInput.Close ();
			return program.StandardOutput.ReadToEnd ();
		}
	}

	[Fact]
	public void WithMusicOffNoSoundPlaysAndTheMusicStops ()
	{
		// After 2.2 s of a 12-second round, under 11 s remain, which is when the timer sound would
		// start, yet with music off it stays off.
		Begin (12, "False");
		Shoot (level.levelobject1 [0]);
		Wait (2);
		Assert.False (level.levelobject1 [0].activeSelf);
		Assert.False (level.bgMusic.activeSelf || level.timerSound.activeSelf);
		Assert.DoesNotContain ("sound:", console.ToString ());
	}

	[Fact]
	public void WithNoRoundLengthStoredTheRoundEndsOnTheFirstGuiPass ()
	{
		// An unset mytimer reads as 0, so the round is over within Begin's first frame.
		Begin (0);
		Assert.True (shoot.IsGameOver);
		Assert.True (Shows ("gameOver"));
	}
}
