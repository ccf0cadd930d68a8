// Stand-in for the ad SDK (OmotenashiManager, its SingletonBase<T> and TKConstants.SHOWAD): no
// network; the manager is kept across level loads (a later copy is removed), and it keeps what is
// shown (banner, ads, popups) on the component so a run can see it, and logs each call.
using UnityEngine;

public class SingletonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T cached;

	// The SDK's manager lives across level loads: the first is kept, a later scene's copy removed.
	void Awake()
	{
		if (FindObjectOfType(typeof(T)) != this) {
			Destroy(gameObject);
			return;
		}
		cached = this as T;
		DontDestroyOnLoad(gameObject);
	}

	// The scene's T, looked up again whenever the cached one is missing or destroyed.
	public static T instance
	{
		get {
			if (cached == null) {
				cached = (T)FindObjectOfType(typeof(T));
				if (cached == null) {
					Debug.LogError(typeof(T) + " is nothing");
				}
			}
			return cached;
		}
	}
}

public static class TKConstants
{
	public enum SHOWAD { CLEAR }
}

public class OmotenashiManager : SingletonBase<OmotenashiManager>
{
	public enum Banner { Bottom }
	public enum PopUp { Bottom_Left }

	public bool BannerShown;	// the banner is up
	public string LastAd;	// the ad up, until HideAd
	public string LastPopUp;

	public void ShowAd(int id)
	{
		RecordAd("ad " + id);
	}

	public void ShowAd(Banner position)
	{
		RecordAd("banner " + position);
		BannerShown = true;
	}

	public void ShowAd(TKConstants.SHOWAD kind)
	{
		RecordAd("ad " + kind);
	}

	public void ShowPopUp(int id)
	{
		RecordPopUp("popup " + id);
	}

	public void ShowPopUp(PopUp position)
	{
		RecordPopUp("popup " + position);
	}

	public void HideAd()
	{
		BannerShown = false;
		LastAd = null;
		Debug.Log("OmotenashiManager: HideAd");
	}

	void RecordAd(string what)
	{
		LastAd = what;
		Debug.Log("OmotenashiManager: ShowAd " + what);
	}

	void RecordPopUp(string what)
	{
		LastPopUp = what;
		Debug.Log("OmotenashiManager: ShowPopUp " + what);
	}
}
