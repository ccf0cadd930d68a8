using UnityEngine;

/// <summary>
/// BGMと効果音を鳴らす。AudioMakerが一度だけ作り、シーンが移っても残る。
/// Clips are Resources.Load<AudioClip>(name), so a clip's name is its track name.
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	//BGM用 (AudioPlayerが音量とピッチを変える)
	public AudioSource bgmSource;
	//効果音用
	public AudioSource seSource;

	//trueでミュート 音楽も効果音も鳴らさない (SoundOnOff)
	public bool SoundSwitch;
	//ポーズ中 (AudioPlayerが毎フレーム入れる)
	public bool isPose;
	// While false, a track stopped by StopBGM stays stopped (AudioPlayer's fade-out clears it).
	public bool isPlay = true;

	//今の曲の名前
	private string bgmName;
	//ポーズで一時停止したかどうか
	private bool paused;

	void Awake () {
		//シーンが移っても消えないように
		DontDestroyOnLoad(gameObject);
		if (bgmSource == null) {
			bgmSource = gameObject.AddComponent<AudioSource>();
		}
		bgmSource.loop = true;
		if (seSource == null) {
			seSource = gameObject.AddComponent<AudioSource>();
		}
	}

	void Update () {
		//ポーズになったら止めて、解けたら続きから
		if (isPose && !paused && bgmSource.isPlaying) {
			bgmSource.Pause();
			paused = true;
		} else if (!isPose && paused) {
			// Unity 4 has no UnPause: Play resumes a paused source.
			bgmSource.Play();
			paused = false;
		}
	}

	// AudioPlayer calls this every frame: it starts the track only when it is not already on.
	public void PlayBGM (string name) {
		if (SoundSwitch) {
			return;
		}
		if (name == bgmName) {
			//同じ曲 鳴っている・ポーズ中・フェードアウト後はそのまま
			if (bgmSource.isPlaying || paused || isPose || !isPlay) {
				return;
			}
		} else {
			//違う曲はいつでも最初から
			bgmSource.Stop();
			bgmSource.clip = Resources.Load<AudioClip>(name);
			bgmName = name;
			paused = false;
		}
		// The fade-out leaves the volume at 0, so a starting track gets InitBGM's level back.
		bgmSource.volume = 0.2f;
		bgmSource.Play();
		isPlay = true;
	}

	public void StopBGM () {
		bgmSource.Stop();
		paused = false;
	}

	//効果音を一回鳴らす
	public void PlaySE (string name) {
		if (SoundSwitch) {
			return;
		}
		seSource.PlayOneShot(Resources.Load<AudioClip>(name));
	}

	public void StopSE () {
		seSource.Stop();
	}
}
