// Stand-ins for the publisher's helper classes (ServerUrlManager, ProductManager,
// SNSConnecterManager, BundleVersion, UserIdManager): values the host can set, a post kept and
// logged, the user id held. No fixed real addresses, no network.
using UnityEngine;

public static class ServerUrlManager
{
	public static string KiyakuUrl = "http://localhost/kiyaku";
}

public static class ProductManager
{
	public static string productPage = "http://localhost/product";
}

public static class SNSConnecterManager
{
	public static string LastPost;
	public static int PostCount;

	public static void TwitterPost(string text)
	{
		LastPost = text;
		PostCount++;
		Debug.Log("SNSConnecterManager: TwitterPost " + text);
	}
}

public static class BundleVersion
{
	public static string version = "0.0.2";
}

// Holds the user id on the object that runs Zalvara.
public class UserIdManager : MonoBehaviour
{
	public string _StrUserId;
}
