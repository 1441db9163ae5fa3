// A plain stand-in for the Ultimate Mobile plug-in, which no registry serves: its game service (signing in to
// Google Play Games or Game Center) and its billing, where nothing was bought.
using UnityEngine;

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public class UM_GameServiceManager
{
	public static UM_GameServiceManager Instance = new UM_GameServiceManager();

	public UM_ConnectionState ConnectionSate = UM_ConnectionState.DISCONNECTED;
	// No network: signing in fails. Only a test sets it.
	public bool Offline;

	public void Connect()
	{
		if (!Offline) ConnectionSate = UM_ConnectionState.CONNECTED;
		Debug.Log("Game service " + ConnectionSate);
	}
}

public class UM_Billing
{
	public static UM_Billing me = new UM_Billing();

	public void Restore()
	{
		Debug.Log("Billing: nothing was bought, so nothing is restored");
	}
}
