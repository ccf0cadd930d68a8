/*
 * Runs the splash logo and the title scene through a simulated engine, checking fades, input
 * handling, the quit dialog, the options plate and muting. Each test calls Play.Setup, registers
 * the scenes with TitleScenes.Add, loads a scene by name and advances time with Engine.Run or
 * Engine.Frame. Input goes in through Engine.Touches, Engine.Keys, the mouse fields or Play.Tap.
 * Results are read back from scene names, alpha values, camera velocity, recorded one-shots and
 * Application flags, and every test ends by requiring Engine.Errors to be empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The splash logo, the title (MainMenu) and its quit dialog, options
// plate and sound button, through their scripts as TitleScenes builds them.
public class TitleTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static AudioManager Audio { get { return AudioManager.Instance; } }
	/// <summary>
	/// Counts the recorded one-shots on the SE source with this clip name, so a test can require a
	/// sound to have played exactly once.
	/// </summary>
	static int Played(string clip) { return Audio.seSource.oneShots.Count(c => c.name == clip); }

	/// <summary>
	/// Allows 0.05 either side for frame-step drift; an expected 1.3 accepts anything from 1.25 to
	/// 1.35.
	/// </summary>
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.05f, expected + 0.05f); }

	/// <summary>
	/// The ended touch lasts one frame only; clearing it keeps later frames from seeing it again.
	/// </summary>
	static void TouchEnded()
	{
		Engine.Touches.Add(new Touch { phase = TouchPhase.Ended });
		Engine.Frame();
		Engine.Touches.Clear();
	}

	/// <summary>
	/// The key stays held for every frame in the span and is released only by Clear.
	/// </summary>
	static void Escape(float seconds)
	{
		Engine.Keys.Add(KeyCode.Escape);
		Engine.Run(seconds);
		Engine.Keys.Clear();
	}

	// The title at rest after its fade-in.
	static void Title()
	{
		TitleScenes.Add();
		Engine.Load("MainMenu");
		// A full second lets the fade-in finish, so later input reaches the title at rest.
		Engine.Run(1);
	}

	[Fact]
	public void LogoFadesInHoldsFadesOutAndATapAfterTheFadeInSkips()
	{
		Play.Setup();
		TitleScenes.Add();
		Engine.Load("Logo");
		SpriteRenderer logo = Find("Logo").GetComponent<SpriteRenderer>();
		Engine.Run(0.5f);
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		// This tap comes during the fade-in, so the logo keeps going: a second later it is still
		// the Logo scene and fully opaque.
		TouchEnded();
		Engine.Run(1);
		Assert.Equal("Logo", Application.loadedLevelName);
		Assert.Equal(1f, logo.color.a);
		Engine.Run(1);
		Assert.InRange(logo.color.a, 0.01f, 0.99f);
		Assert.True(Engine.Run(1, () => Application.loadedLevelName == "MainMenu"));

		Engine.Load("Logo");
		// At 1.2 s the fade-in is over, so the tap loads MainMenu at once, with no Run in between.
		Engine.Run(1.2f);
		TouchEnded();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TitleFadesInBlinksDriftsAndATapFadesOutToTheOpening()
	{
		Play.Setup();
		TitleScenes.Add();
		Engine.Load("MainMenu");
		Transform cam = Camera.main.transform;
		Material white = cam.FindChild("white").renderer.material;
		Renderer prompt = cam.FindChild("Touch").renderer;
		Engine.Run(0.3f);
		Assert.InRange(white.color.a, 0.01f, 0.99f);
		// Tapped during the fade-in, so the game does not start and the overlay still clears.
		Play.Tap(null);
		Engine.Run(0.6f);
		Assert.Equal(0f, white.color.a);
		// The prompt is off here and on again 0.8 s later, so it blinks.
		Assert.False(prompt.enabled);
		Engine.Run(0.8f);
		Assert.True(prompt.enabled);
		Assert.Equal("bgm_menu", Audio.bgmSource.clip.name);

		// The scenery: far and middle layers lag the drifting camera; off screen, each wraps ahead.
		float x = cam.position.x;
		Assert.InRange(x, 1.6f, 1.8f);
		// Parallax divisors: with the camera at x = 1.7, Far sits near 1.31 and Middle near 0.65.
		Near(x / 1.3f, Find("Far").transform.position.x);
		Near(x / 2.6f, Find("Middle").transform.position.x);
		float z = Find("Tree").transform.eulerAngles.z;
		Assert.True(z != 0 && (z <= 35 || z >= 325));
		// Each tuple holds a layer, how far behind the camera it is placed, and how far forward it
		// must wrap; Far placed at camera x − 16 should end at camera x + 22.36.
		foreach (var (name, behind, jump) in new[] { ("Far", 16f, 38.36f), ("Middle", 13f, 38.36f), ("Hill", 13f, 53f), ("Ground", 6f, 57.5f), ("Cloud", 1f, 26.2f) }) {
			Transform layer = Find(name).transform;
			layer.position = new Vector3(cam.position.x - behind, 0, 0);
			layer.gameObject.SendMessage("OnBecameInvisible");
			Engine.Frame();
			Near(cam.position.x - behind + jump, layer.position.x);
		}

		Play.Tap(null);
		Assert.True(Engine.Run(2, () => Application.loadedLevelName == "Opning"));
		Assert.Equal(1, Played("StartButton"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TitleGoesToStageSelectOnceTheOpeningIsSeen()
	{
		Play.Setup();
		TitleScenes.Add();
		Engine.Load("MainMenu");
		Passward key = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		SaveDataManager.SetInt(key.MyEncryption("OpeningClear"), 1);
		// The title is reloaded so that it reads the saved flag and takes the StageSelect route.
		Engine.Load("MainMenu");
		// Pressed during the fade-in (CameraMove ignores it), released on Start: GameStart starts.
		Engine.Run(0.3f);
		Engine.MouseDown = true;
		Engine.Run(0.6f);
		Engine.MouseOver = Find("Start");
		Engine.MouseDown = false;
		Assert.True(Engine.Run(2, () => Application.loadedLevelName == "StageSelect"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogCancelOrATapOutsideClosesItYesQuits()
	{
		Play.Setup();
		Title();
		Rigidbody cam = Camera.main.rigidbody;
		Escape(0.1f);
		// The open dialog freezes the camera drift, and Cancel restores its speed of 1 along x.
		Assert.Equal(Vector3.zero, cam.velocity);
		Engine.Run(0.3f);
		Play.Tap(Find("QuitBoard(Clone)/Cancel"));
		Assert.Null(Find("QuitBoard(Clone)"));
		Assert.Equal(1f, cam.velocity.x);

		Engine.Run(0.6f);
		Escape(0.1f);
		Engine.Run(0.3f);
		// Tapping the board outside its buttons also closes it.
		Play.Tap(Find("QuitBoard(Clone)"));
		Assert.Null(Find("QuitBoard(Clone)"));

		Engine.Run(0.6f);
		Escape(0.1f);
		Engine.Run(0.3f);
		Play.Tap(Find("QuitBoard(Clone)/Yes"));
		Assert.True(Application.quitRequested);
		// Yes requests a quit but leaves the scene loaded.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void QuitDialogOpensOnceAndIgnoresEarlyTapsAndASecondFinger()
	{
		Play.Setup();
		Title();
		Escape(0.15f);
		Assert.Equal(1, Played("Yajirusi"));
		GameObject board = Find("QuitBoard(Clone)");
		// These taps come within 0.15 s of opening and must all be ignored.
		foreach (string b in new[] { "QuitBoard(Clone)/Yes", "QuitBoard(Clone)/Cancel", "QuitBoard(Clone)" }) Play.Tap(Find(b));
		Engine.Run(0.2f);
		foreach (string b in new[] { "QuitBoard(Clone)/Yes", "QuitBoard(Clone)/Cancel", "QuitBoard(Clone)" }) {
			// While a second finger (fingerId 1) is down, no button responds.
			Engine.Touches.Add(new Touch());
			Engine.Touches.Add(new Touch { fingerId = 1 });
			Play.Tap(Find(b));
			Engine.Touches.Clear();
		}
		Assert.False(Application.quitRequested);
		Assert.True(board);
		Assert.Equal(1, Played("Yajirusi"));
		Play.Tap(Find("QuitBoard(Clone)/Yes"));
		Assert.True(Application.quitRequested);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OptionsPlateOpensItsLinksCountsVisitsAndCloses()
	{
		Play.Setup();
		Title();
		GameObject option = Find("Option");
		// Option sits on layer 19: the tap opens the plate and does not start the game.
		Play.Tap(option);
		Assert.NotNull(Find("OptionPlate(Clone)"));
		Engine.Run(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// While the plate is open, both title colliders are disabled, so taps cannot reach them.
		Assert.False(option.collider2D.enabled);
		Assert.False(Find("Start").collider2D.enabled);
		Engine.Run(0.7f);
		foreach (string b in new[] { "Policy", "Inquiry", "DortedorLogo", "Garvevik" }) Play.Tap(Find("OptionPlate(Clone)/" + b));
		Assert.Equal(4, Application.openedURLs.Count);
		// Only the two logo links complete an entry, and they are listed in the order tapped;
		// Policy and Inquiry only open a URL.
		Assert.Equal(new[] { "Dortedor訪問者", "ちょゲつく訪問者" }, GameObject.FindWithTag("GameService").GetComponent<GameServiceManager>().Completed);

		Play.Tap(Find("OptionPlate(Clone)/Close"));
		Assert.Null(Find("OptionPlate(Clone)"));
		Assert.True(option.collider2D.enabled);
		Play.Tap(option);
		Assert.NotNull(Find("OptionPlate(Clone)"));
		Play.Tap(Find("OptionPlate(Clone)/Close"));
		// A tap elsewhere still starts.
		Play.Tap(null);
		Assert.True(Engine.Run(3, () => Application.loadedLevelName != "MainMenu"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SoundButtonMutesAndASecondTapUnmutesWithTheMenuTrack()
	{
		Play.Setup();
		Title();
		GameObject sound = Find("Sound");
		Play.Tap(sound);
		// A true SoundSwitch means muted.
		Assert.True(Audio.SoundSwitch);
		Engine.Run(0.5f);
		Assert.False(Audio.bgmSource.isPlaying);
		Audio.PlaySE("Menu");
		// While muted, PlaySE records nothing.
		Assert.Equal(0, Played("Menu"));
		Play.Tap(sound);
		Assert.False(Audio.SoundSwitch);
		Assert.True(Audio.bgmSource.isPlaying);
		Assert.Equal("bgm_menu", Audio.bgmSource.clip.name);

		// Muted, then back on the title: the new button's first tap unmutes.
		Engine.Run(0.5f);
		Play.Tap(sound);
		Assert.True(Audio.SoundSwitch);
		Engine.Load("MainMenu");
		Engine.Run(0.5f);
		Play.Tap(Find("Sound"));
		Assert.False(Audio.SoundSwitch);
		// Unmuting on a freshly loaded title also restarts the background music.
		Assert.True(Audio.bgmSource.isPlaying);
		Assert.Empty(Engine.Errors);
	}
}
