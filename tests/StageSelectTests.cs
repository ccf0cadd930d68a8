/*
 * Checks the stage select scene and the boards it opens by tapping objects found by path and
 * reading renderers, colliders, save data and the loaded level name. Open resets through
 * StageSelectScenes.Setup, saves each named value as 1 and only then loads StageSelect, so the
 * scene's scripts see those saves. Key uses Passward.MyEncryption on an EncryptManager, reusing
 * the scene's one if present, so keys match those the scripts write. Tests wait half a second or
 * more before tapping, as taps right after a board appears are ignored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Stage select, starting cat choice, story replay and back to title, options board.
public class StageSelectTests
{
	// The save key as the scripts make it.
	static string Key(string name)
	{
		GameObject g = GameObject.FindWithTag("EncryptManager") ?? Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward));
		return g.GetComponent<Passward>().MyEncryption(name);
	}

	// A fresh engine with these values saved as 1, then StageSelect loaded.
	static void Open(params string[] saved)
	{
		StageSelectScenes.Setup();
		foreach (string s in saved) SaveDataManager.SetInt(Key(s), 1);
		Engine.Load("StageSelect");
	}

	static GameObject Find(string path) { return GameObject.Find(path); }
	static bool Reaches(string level) { return Engine.Run(2, () => Application.loadedLevelName == level); }
	/// <summary>
	/// A button counts as open only when its collider is enabled and its NonClear child is hidden.
	/// </summary>
	static bool Opened(string button) { return Find(button).collider2D.enabled && !Find(button + "/NonClear").renderer.enabled; }

	[Fact]
	public void StageOneLoadsFromItsButtonWithTheStageMusic()
	{
		Open();
		Engine.Run(0.5f);
		// After 0.5 the white overlay has faded to alpha 0.
		Assert.Equal(0f, Find("Main Camera/white").renderer.material.color.a);
		Assert.Equal("bgm_menu", AudioManager.Instance.bgmSource.clip.name);
		GameObject cloud = Find("Cloud");
		Assert.True(cloud.transform.position.x > 0.1f);
		// OnBecameInvisible sent directly moves the cloud from right of 0.1 to left of -4.5.
		cloud.SendMessage("OnBecameInvisible");
		Assert.True(cloud.transform.position.x < -4.5f);

		Play.Tap(Find("DB/Stage1"));
		Assert.True(Reaches("Stage1"));
		Engine.Frame();
		Assert.Equal("bgm_stage", AudioManager.Instance.bgmSource.clip.name);
		Assert.True(AudioManager.Instance.bgmSource.isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ButtonsFollowTheSavedClearsAndMissions()
	{
		Open("Stage2Clear", "Stage3Clear", "Stage3Mission1Clear", "Stage3Mission3Clear", "Stage4Mission2Clear");
		Engine.Frame();
		// Stage 1 always; then each stage whose previous one is cleared.
		Assert.Equal("101100", string.Concat(Enumerable.Range(1, 6).Select(n => Opened("DB/Stage" + n) ? "1" : "0")));
		Assert.Equal("000 000 101 010 000 000", string.Join(" ", Enumerable.Range(1, 6).Select(n =>
			string.Concat(Enumerable.Range(1, 3).Select(m => Find("DB/Stage" + n + "/m" + m).renderer.enabled ? "1" : "0")))));
	}

	[Fact]
	public void ATappedCatIsSavedAsTheStartingCatAndCounted()
	{
		Open();
		Engine.Run(0.5f);
		Play.Tap(Find("CharacterSelect4/Cat"));
		// CharacterSelect4 saves 3, and CharacterSelect2 saves 1 in the last test.
		Assert.Equal(3, SaveDataManager.GetInt(Key("CatsType")));
		// The tap also adds this string to GameServiceManager.Completed.
		Assert.Contains("探し物の達人", Find("GameService").GetComponent<GameServiceManager>().Completed);
		Assert.True(Find("CharacterSelect4").GetComponent<Animator>().GetBool("AnimationStartFlag"));
		Assert.False(Find("CharacterSelect1").GetComponent<Animator>().GetBool("AnimationStartFlag"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StoryButtonsReplayAndBackGoesToTheTitle()
	{
		Open("OpeningClear", "Stage6Clear");
		Engine.Run(0.5f);
		Play.Tap(Find("Ending"));
		Assert.True(Reaches("Ending"));
		Engine.Load("StageSelect");
		Engine.Run(0.5f);
		Play.Tap(Find("Opening"));
		// Opning is the scene name as the scenes register it.
		Assert.True(Reaches("Opning"));
		Engine.Load("StageSelect");
		Engine.Run(0.5f);
		// The e9 button goes back to the title.
		Play.Tap(Find("e9"));
		Assert.True(Reaches("MainMenu"));

		// Android's back key.
		Engine.Load("StageSelect");
		Engine.Run(0.5f);
		// Escape is held for one frame only, then cleared so later frames do not see it.
		Engine.Keys.Add(KeyCode.Escape);
		Engine.Frame();
		Engine.Keys.Clear();
		Assert.True(Reaches("MainMenu"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ReplayButtonsStayLockedUntilTheOpeningIsSeenAndStageSixCleared()
	{
		// Opening opens from OpeningClear alone and Ending only from Stage6Clear; Stage5Clear is
		// not enough.
		Open("OpeningClear", "Stage5Clear");
		Engine.Frame();
		Assert.True(Opened("Opening"));
		Assert.False(Opened("Ending"));
		Open("Stage6Clear");
		Engine.Frame();
		Assert.False(Opened("Opening"));
		Assert.True(Opened("Ending"));
	}

	[Fact]
	public void TheOptionBoardOpensItsLinksAndCloses()
	{
		Open();
		Engine.Run(0.5f);
		GameObject create = Find("OptionCreate");
		Play.Tap(create);
		// Opening the board dims the screen with white at alpha 0.4, and Back puts it back to 0.
		Assert.Equal(0.4f, Find("OptionCreate/white").renderer.material.color.a);
		Engine.Run(0.8f);
		Play.Tap(Find("OptionBoard(Clone)/Kiyaku"));
		// The 0.8 wait puts these taps past the window in which new-board taps are ignored.
		Assert.Contains(ServerUrlManager.KiyakuUrl, Application.openedURLs);
		Play.Tap(Find("OptionBoard(Clone)/Jisseki"));
		Play.Tap(Find("OptionBoard(Clone)/Google"));
		Assert.True(Find("GameService").GetComponent<GameServiceManager>().is_signed_in);
		// The post count is read first, so exactly one post is seen from the next tap.
		int posts = SNSConnecterManager.PostCount;
		Play.Tap(Find("OptionBoard(Clone)/Twitter"));
		Assert.Equal(posts + 1, SNSConnecterManager.PostCount);
		Assert.Contains(ProductManager.productPage, SNSConnecterManager.LastPost);

		// Contact: the board turns into the confirm dialog; Yes opens the form, Cancel turns it back.
		Play.Tap(Find("OptionBoard(Clone)/Toiawase"));
		// The 0.6 wait lets the board swap OptionScreen for Confirm.
		Engine.Run(0.6f);
		Assert.Null(Find("OptionBoard(Clone)/OptionScreen"));
		Play.Tap(Find("OptionBoard(Clone)/Confirm/Yes"));
		Assert.True(Find("Otoiawase").GetComponent<OtoiawaseManager>().Opened);
		Play.Tap(Find("OptionBoard(Clone)/Confirm/Cancel"));
		Engine.Run(0.5f);
		Assert.Null(Find("OptionBoard(Clone)/Confirm"));
		Assert.NotNull(Find("OptionBoard(Clone)/OptionScreen"));

		Play.Tap(Find("OptionBoard(Clone)/Back"));
		Assert.Null(Find("OptionBoard(Clone)"));
		Assert.Equal(0f, Find("OptionCreate/white").renderer.material.color.a);

		// Opened again, Escape closes it and stays in stage select.
		Engine.Run(0.5f);
		Play.Tap(create);
		Engine.Run(0.5f);
		Engine.Keys.Add(KeyCode.Escape);
		Engine.Frame();
		Engine.Keys.Clear();
		Assert.Null(Find("OptionBoard(Clone)"));
		Engine.Run(1);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TapsRightAfterABoardAppearsAreIgnored()
	{
		Open("OpeningClear");
		// Taps straight after loading, before any wait, change nothing even after a run of 1.
		foreach (string b in new[] { "DB/Stage1", "Opening", "e9", "OptionCreate" }) Play.Tap(Find(b));
		Engine.Run(1);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Null(Find("OptionBoard(Clone)"));

		Play.Tap(Find("OptionCreate"));
		// Back, Kiyaku and the board itself tapped as it opens are all ignored; after 0.3, Back
		// works.
		foreach (string b in new[] { "/Back", "/Kiyaku", "" }) Play.Tap(Find("OptionBoard(Clone)" + b));
		Assert.NotNull(Find("OptionBoard(Clone)"));
		Assert.Empty(Application.openedURLs);
		Engine.Run(0.3f);
		Play.Tap(Find("OptionBoard(Clone)/Back"));
		Assert.Null(Find("OptionBoard(Clone)"));
	}

	[Fact]
	public void ASecondFingerPressesNothing()
	{
		Open("OpeningClear");
		Engine.Run(0.5f);
		// With a second touch whose fingerId is 1 present, every tap is ignored, even the cat, so
		// Completed stays empty. Once it is removed, the cat tap saves CatsType 1.
		Engine.Touches.Add(new Touch());
		Engine.Touches.Add(new Touch { fingerId = 1 });
		foreach (string b in new[] { "DB/Stage1", "Opening", "e9", "OptionCreate", "CharacterSelect2/Cat" }) Play.Tap(Find(b));
		Engine.Run(1);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Null(Find("OptionBoard(Clone)"));
		Assert.Empty(Find("GameService").GetComponent<GameServiceManager>().Completed);

		Engine.Touches.RemoveAt(1);
		Play.Tap(Find("CharacterSelect2/Cat"));
		Assert.Equal(1, SaveDataManager.GetInt(Key("CatsType")));
	}
}
