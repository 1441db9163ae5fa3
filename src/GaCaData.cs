/*
 * Keeps the saved switches and ending count as statics, loaded from PlayerPrefs with 0 for any
 * missing key. Load also fills MainPublisher's furniture arrays, so MainPublisher.me must exist
 * first; Save_Furniture_count writes one index back, and writes its have count only when Have is
 * true.
 */
using UnityEngine;

public static class GaCaData {
	public static int Manner, LowPhone, BGM, Sound, Ending_Count;

	// The crystals of the shop's crystal packages.
	public static int[] CrystalGetValue = { 100, 550, 1200, 2500, 6500 };

	public static void Load()
	{
		Manner = PlayerPrefs.GetInt("Manner", 0);
		LowPhone = PlayerPrefs.GetInt("LowPhone", 0);
		BGM = PlayerPrefs.GetInt("BGM", 0);
		Sound = PlayerPrefs.GetInt("Sound", 0);
		Ending_Count = PlayerPrefs.GetInt("Ending_Count", 0);

		for (int i = 0; i < MainPublisher.me.Furniture_Have_Quantity.Length; i ++)
		{
			// These keys must stay spelled exactly as Save_Furniture_count writes them.
			MainPublisher.me.Furniture_Have_Quantity[i] = PlayerPrefs.GetInt("Furniture_Have_Quantoty" + i, 0);
			MainPublisher.me.Furniture_Possible_Quantity[i] = PlayerPrefs.GetInt("Furniture_Possible_Quantoty" + i, 0);
		}
	}

	public static void Save_Furniture_count(int num, bool Have)
	{
		PlayerPrefs.SetInt("Furniture_Possible_Quantoty" + num, MainPublisher.me.Furniture_Possible_Quantity[num]);
		if(Have)
		{
			PlayerPrefs.SetInt("Furniture_Have_Quantoty" + num, MainPublisher.me.Furniture_Have_Quantity[num]);
		}
	}
}
