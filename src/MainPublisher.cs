/*
 * Holds money, honor, the fever timer, furniture counts and the stack of open popups. Awake sets
 * the static me and loads GaCaData plus gold, crystals and honor from PlayerPrefs; the Get methods
 * add and save at once, gold and crystals as decimal strings. Update counts the fever down by the
 * frame time and turns double mode off at zero; Resetting wipes every saved key, reloads zeros and
 * unmutes both sources.
 */
using System.Collections.Generic;
using UnityEngine;

// The game's keeper of popups and progress.
public class MainPublisher : MonoBehaviour {
	public static MainPublisher me;

	public decimal Gold, Crystal;
	public int Honor, Person_Count;
	public bool DoubleMode;
	public float Fever_Time;
	public int[] Furniture_Have_Quantity = new int[19], Furniture_Possible_Quantity = new int[19];
	public Achievement_Manager AM;

	public GameObject REFUND_PANEL, Package_Popup, Sale_Popup, Ending;
	public UILabel REFUND_LABEL, DATA_LABEL;
	public GameObject[] FreeFood = new GameObject[7];

	/// <summary>
	/// Open popups, oldest first; closing takes the last.
	/// </summary>
	readonly List<GameObject> Popups = new List<GameObject>();

	public void Awake()
	{
		me = this;
		Load();
	}

	void Load()
	{
		GaCaData.Load();
		Gold = decimal.Parse(PlayerPrefs.GetString("Gold", "0"));
		Crystal = decimal.Parse(PlayerPrefs.GetString("Crystal", "0"));
		Honor = PlayerPrefs.GetInt("Honor", 0);
	}

	void Update()
	{
		if(Fever_Time > 0)
		{
			Fever_Time -= Time.deltaTime;
			if(Fever_Time <= 0)
			{
				Fever_Time = 0;
				DoubleMode = false;
			}
		}
	}

	public void Popup(GameObject target, bool open)
	{
		if(open)
		{
			// Removing first moves a reopened popup to the top rather than listing it twice.
			Popups.Remove(target);
			Popups.Add(target);
			target.SetActive(true);
		}
		else if(Popups.Count > 0)
		{
			Popups[Popups.Count - 1].SetActive(false);
			Popups.RemoveAt(Popups.Count - 1);
		}
	}

	public void PopupAllClose()
	{
		foreach (GameObject popup in Popups)
		{
			popup.SetActive(false);
		}
		Popups.Clear();
	}

	public void GoToEnding()
	{
		PopupAllClose();
		Ending.SetActive(true);
	}

	public void GetGold(decimal Value)
	{
		Gold += Value;
		PlayerPrefs.SetString("Gold", Gold.ToString());
	}

	public void GetCrystal(decimal Value)
	{
		Crystal += Value;
		PlayerPrefs.SetString("Crystal", Crystal.ToString());
	}

	public void GetHonor(int Value, bool Save)
	{
		Honor += Value;
		if(Save)
		{
			PlayerPrefs.SetInt("Honor", Honor);
		}
	}

	public void FeverModeStart(float Seconds, bool Add)
	{
		// e.g. 10 s left with 30 added gives 40; without Add it becomes 30.
		Fever_Time = Add ? Fever_Time + Seconds : Seconds;
	}

	public void Sale()
	{
		Popup(Sale_Popup, true);
	}

	public void Resetting()
	{
		PlayerPrefs.DeleteAll();
		Load();
		Fever_Time = 0;
		DoubleMode = false;
		SoundManager.me.BGM_On();
		SoundManager.me.Sound_On();
	}
}
