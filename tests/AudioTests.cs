using System.Linq;
using UnityEngine;
using Xunit;

// Music and sound through AudioMaker and AudioPlayer as the scenes join them.
public class AudioTests
{
	// MainMenu as far as the music goes: what every scene holds, AudioMaker among it.
	static AudioManager Menu()
	{
		Play.Setup();
		Engine.Scenes["MainMenu"] = Scenes.Common;
		Engine.Load("MainMenu");
		Engine.Run(0.1f);
		return AudioManager.Instance;
	}

	// The track that sounds now, or null.
	static string Track(AudioManager am) { return am.bgmSource.isPlaying ? am.bgmSource.clip.name : null; }

	[Fact]
	public void MenuTrackThenStageTrackWithOneManagerAndOnePlayer()
	{
		AudioManager am = Menu();
		AudioPlayer ap = AudioPlayer.Instance;
		Assert.Equal("bgm_menu", Track(am));

		Engine.Load("Stage1");
		Engine.Run(0.1f);
		Assert.Equal("bgm_stage", Track(am));
		Assert.Same(am.gameObject, Assert.Single(GameObject.FindGameObjectsWithTag("AudioManager")));
		Assert.Same(ap.gameObject, Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<AudioPlayer>() != null));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FadeOutStopsTheMusicUntilInitBGMOrAnotherTrack()
	{
		AudioManager am = Menu();
		Engine.Load("Stage1");
		Engine.Run(0.1f);
		// As ClearChar does at the goal: lowered, then stopped, and the stage's frames leave it off.
		AudioPlayer.Instance.FadeOut(0.2f);
		Engine.Run(0.1f);
		Assert.Equal("bgm_stage", Track(am));
		Assert.InRange(am.bgmSource.volume, 0.1f, 0.4f);
		Engine.Run(1);
		Assert.Null(Track(am));

		AudioPlayer.Instance.InitBGM();
		Engine.Frame();
		Assert.Equal("bgm_stage", Track(am));
		Assert.Equal(0.2f, am.bgmSource.volume);

		// After a goal's fade-out the select screen's track starts at InitBGM's level.
		AudioPlayer.Instance.FadeOut(0.2f);
		Engine.Run(0.5f);
		Engine.Load("StageSelect");
		Engine.Frame();
		Assert.Equal("bgm_menu", Track(am));
		Assert.Equal(0.2f, am.bgmSource.volume);
	}

	[Fact]
	public void PauseHoldsTheMusicAndMuteSilencesEffectsAndMusic()
	{
		AudioManager am = Menu();
		Time.timeScale = 0;
		Engine.Run(0.1f);
		Assert.Null(Track(am));
		Time.timeScale = 1;
		Engine.Run(0.1f);
		Assert.Equal("bgm_menu", Track(am));

		am.PlaySE("button");
		// Muted as SoundOnOff mutes: no effect, and neither this track nor the next starts again.
		am.SoundSwitch = true;
		am.StopBGM();
		am.PlaySE("StartButton");
		Engine.Run(0.1f);
		Assert.Null(Track(am));
		Engine.Load("Stage1");
		Engine.Run(0.1f);
		Assert.Null(Track(am));
		Assert.Equal(new[] { "button" }, am.GetComponents<AudioSource>().SelectMany(s => s.oneShots).Select(c => c.name));
	}
}
