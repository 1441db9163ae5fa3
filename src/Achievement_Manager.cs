/*
 * Marks achievement num as got: e.g. Arch_Get(5) stores 1 under Arch_5.
 */
using UnityEngine;

public class Achievement_Manager : MonoBehaviour {
	public void Arch_Get(int num)
	{
		PlayerPrefs.SetInt("Arch_" + num, 1);
	}
}
