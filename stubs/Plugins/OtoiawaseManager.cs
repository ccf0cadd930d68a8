// Stand-in for the publisher's contact-form plug-in (OtoiawaseManager, on the object tagged
// "Otoiawase"): no network; it records that the form was opened and logs it.
using UnityEngine;

public class OtoiawaseManager : MonoBehaviour
{
	public bool Opened;

	public void OpenOtoiawase()
	{
		Opened = true;
		Debug.Log("OtoiawaseManager: contact form opened");
	}
}
