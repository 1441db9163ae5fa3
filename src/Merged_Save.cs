/*
 * Saves the progress as one slash-joined text under one name on the subclass's server, and loads
 * it back over the local values. The order is gold, crystals, honor, ending count, every have
 * count, then every possible count; 19 furniture give 42 fields. Both steps end by hiding Waiting;
 * a null text shows No_Data instead.
 */
using UnityEngine;

// The cloud save of both platforms: the progress merged into one string on the server, and read back.
public abstract class Merged_Save {
	protected const string Save_Name = "Merged_Data";

	protected abstract SavedGamesServer Server { get; }

	public void Data_Merge()
	{
		MainPublisher mp = MainPublisher.me;
		Server.Write(Save_Name, string.Join("/", mp.Gold, mp.Crystal, mp.Honor, GaCaData.Ending_Count,
			string.Join("/", mp.Furniture_Have_Quantity), string.Join("/", mp.Furniture_Possible_Quantity)));

		Option_window.me.Waiting.SetActive(false);
		Option_window.me.Save_Fin.SetActive(true);
	}

	public virtual void Merged_Data_Load()
	{
		Data_Load(Server.Read(Save_Name));
	}

	protected void Data_Load(string Data)
	{
		Option_window.me.Waiting.SetActive(false);
		if(Data == null)
		{
			Option_window.me.No_Data.SetActive(true);
			return;
		}

		string[] Values = Data.Split('/');
		MainPublisher mp = MainPublisher.me;
		// Zeroing first makes each Get set the saved value instead of adding to it, and save it.
		mp.Gold = 0;
		mp.GetGold(decimal.Parse(Values[0]));
		mp.Crystal = 0;
		mp.GetCrystal(decimal.Parse(Values[1]));
		mp.Honor = 0;
		mp.GetHonor(int.Parse(Values[2]), true);
		GaCaData.Ending_Count = int.Parse(Values[3]);
		PlayerPrefs.SetInt("Ending_Count", GaCaData.Ending_Count);

		int Count = mp.Furniture_Have_Quantity.Length;
		for (int i = 0; i < Count; i ++)
		{
			mp.Furniture_Have_Quantity[i] = int.Parse(Values[4 + i]);
			mp.Furniture_Possible_Quantity[i] = int.Parse(Values[4 + Count + i]);
			GaCaData.Save_Furniture_count(i, true);
		}

		mp.PopupAllClose();
	}
}
