/*
 * Drives an options popup: it mirrors stored setting flags onto on/off labels, lays out buttons
 * for the current platform, and handles taps on its buttons. Each toggle flips a static GaCaData
 * flag, saves it under a PlayerPrefs key of the same name and tells SoundManager what to do.
 * ChdeCheck redeems text typed into a code field. A leading "00" marks a date-based numeric code
 * checked by CodeCheck. Other text is matched against fixed strings, and a redeemed string is
 * stored as a PlayerPrefs key set to 1. Cloud save and load buttons hand off to the Android or
 * iPhone save service, depending on whether the game service is connected.
 */
using UnityEngine;
using System;

public class Option_window : MonoBehaviour {
	/// <summary>
	/// The four *_Label objects are the visible "on" markers for the Manner, LowPhone, BGM and
	/// Sound flags. Drip_btn, Reset_btn, dalnenia_btn and Help_btn are shown, hidden or moved per
	/// platform in OnEnable.
	/// </summary>
	public GameObject BGM_Label, Sound_Label, Manner_Label, LowPhone_Label, Drip_btn, Reset_btn, dalnenia_btn, Help_btn, Restore_btn, Tutofin_Btn;

	/// <summary>
	/// Static handle set in Awake; it stays null until this component's Awake has run, so other
	/// scripts must not use it earlier.
	/// </summary>
	public static Option_window me;
	public GameObject Tip_Library, RealReset, CodeField, AlreadyUsed, Nojam, Old;
	public GameObject EndingAgain_btn;

	public UILabel Target_Drip;
	/// <summary>
	/// Copy of the typed code text; ChdeCheck also uses it as the PlayerPrefs key that marks a code
	/// as already redeemed.
	/// </summary>
	public string Checksum_Drip;

	/// <summary>
	/// Index into GaCaData.CrystalGetValue chosen by the last CodeCheck; ChdeCheck reads it to pick
	/// the crystal reward. It is reset to 0 at the start of every check.
	/// </summary>
	public int RestoreNumber;
	public GameObject Save_Window, Load_Window, Save_Fin, No_Data;
	public GameObject Login_forSave_Btn, Save_Btn, Login_forLoad_Btn, Load_Btn, Waiting;

	public UILabel Wait_label;
	
	public void Awake()
	{
		me = this;
	}

	/// <summary>
	/// Runs each time the panel is shown, so labels always reflect the current GaCaData flags; a
	/// flag of 1 shows its label, any other value hides it.
	/// </summary>
	void OnEnable () {
		if(GaCaData.Manner == 1)
		{
			Manner_Label.SetActive (true);
		} else{
			Manner_Label.SetActive (false);
		}

		if(GaCaData.LowPhone == 1)
		{
			LowPhone_Label.SetActive (true);
		} else{
			LowPhone_Label.SetActive (false);
		}

		if(GaCaData.BGM == 1)
		{
			BGM_Label.SetActive (true);
		} else{
			BGM_Label.SetActive (false);
		}

		if(GaCaData.Sound == 1)
		{
			Sound_Label.SetActive (true);
		} else{
			Sound_Label.SetActive (false);
		}

		// The replay-ending button only appears once at least one ending has been counted.
		if(GaCaData.Ending_Count > 0)
		{
			EndingAgain_btn.SetActive (true);
		} else{
			EndingAgain_btn.SetActive (false);
		}

		// On iPhone the drip button is hidden; on Android the reset button is hidden. In each case
		// the remaining three buttons are placed at x = -160, 0 and 160 on row y = -73. Other
		// platforms keep the layout from the scene.
		switch (Application.platform) {
		case RuntimePlatform.IPhonePlayer:
			Drip_btn.SetActive (false);
			Reset_btn.transform.localPosition = new Vector3 (0, -73, 0);
			dalnenia_btn.transform.localPosition = new Vector3 (160, -73, 0);
			Help_btn.transform.localPosition = new Vector3 (-160, -73, 0);
			break;
			
		case RuntimePlatform.Android:
			Reset_btn.SetActive (false);
			Help_btn.transform.localPosition = new Vector3 (0, -73, 0);
			dalnenia_btn.transform.localPosition = new Vector3 (160, -73, 0);
			Drip_btn.transform.localPosition = new Vector3 (-160, -73, 0);
			break;
		}

		// Starts a sign-in whenever the panel opens without a connection, so the save and load
		// windows can later offer their action buttons.
		if(UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.Instance.Connect();
		}
	}

	/// <summary>
	/// Shared toggle: Value is passed by ref so the static GaCaData field itself is flipped between
	/// 1 and 0. The new value is written to PlayerPrefs under Name, and the label follows the
	/// value. Turning off plays PlaceSetting; turning on plays Cancel.
	/// </summary>
	void Option_Switch(ref int Value, string Name, GameObject Label)
	{
		// Disabling and re-enabling the parent makes Unity run OnDisable/OnEnable on it again,
		// restarting any effect those handlers drive.
		Label.transform.parent.gameObject.SetActive (false);
		Label.transform.parent.gameObject.SetActive (true);
		if(Value == 1)
		{
			Value = 0;
			SoundManager.me.PlaceSetting();
			PlayerPrefs.SetInt(Name, 0);
			Label.SetActive (false);
		}
		else{
			Value = 1;
			SoundManager.me.Cancel();
			PlayerPrefs.SetInt(Name, 1);
			Label.SetActive (true);
		}
	}

	public void Manner_Switch()
	{
		Option_Switch(ref GaCaData.Manner, "Manner", Manner_Label);
	}

	public void LowPhone_Switch()
	{
		Option_Switch(ref GaCaData.LowPhone, "LowPhone", LowPhone_Label);
	}

	/// <summary>
	/// After the flip, a BGM value of 0 calls BGM_On and a value of 1 calls BGM_Mute, so 1 with the
	/// label shown is the muted state. Sound_Switch follows the same mapping.
	/// </summary>
	public void BGM_Switch()
	{
		Option_Switch(ref GaCaData.BGM, "BGM", BGM_Label);

			if(GaCaData.BGM == 0)
			{
				SoundManager.me.BGM_On();
			}
			else{
				SoundManager.me.BGM_Mute();
			}
	}

	public void Sound_Switch()
	{
		Option_Switch(ref GaCaData.Sound, "Sound", Sound_Label);
		
		if(GaCaData.Sound == 0)
		{
			SoundManager.me.Sound_On();
		}
		else{
			SoundManager.me.Sound_Mute();
		}
	}

	/// <summary>
	/// The tutorial-reward button is hidden once the TutoTutoFin key is 1, so TutoFin's one-time
	/// gold cannot be offered again.
	/// </summary>
	public void Open_Library()
	{
		if(PlayerPrefs.GetInt("TutoTutoFin", 0) == 1)
		{
			Tutofin_Btn.SetActive (false);
		}
		MainPublisher.me.Popup(Tip_Library, true);
	}

	public void Reset()
	{
		MainPublisher.me.Popup(RealReset, true);
	}

	public void VisitCredit()
	{
		Application.OpenURL("https://studio.example/");
	}

	/// <summary>
	/// Clears the three result messages before opening the code field, so a message from an earlier
	/// attempt is not still showing.
	/// </summary>
	public void CodeWriting()
	{
		SoundManager.me.Fail();

		AlreadyUsed.SetActive(false);
		Nojam.SetActive(false);
		Old.SetActive(false);

		MainPublisher.me.Popup(CodeField, true);
	}

	public void Restore()
	{
		UM_Billing.me.Restore();
	}

	public void EndingAgain()
	{
		MainPublisher.me.GoToEnding();
	}

	/// <summary>
	/// Handles the confirm tap in the code field. First it tries the numeric "00" restore path,
	/// then it looks up the text as a fixed code. A code whose text is already stored as a
	/// PlayerPrefs key with value 1 shows AlreadyUsed instead of a reward.
	/// </summary>
	public void ChdeCheck()
	{
		Checksum_Drip = Target_Drip.text;
		// Numeric restore codes must start with "00"; they are checked only if this exact text has
		// not been redeemed before.
		if (Checksum_Drip != null && Checksum_Drip.StartsWith("00", StringComparison.Ordinal))
		{
			Debug.Log("RestoreCode");
			if (PlayerPrefs.GetInt(Checksum_Drip, 0) == 0)
			{
				if (CodeCheck(Checksum_Drip))
				{
					MainPublisher.me.PopupAllClose();
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					// The crystal amount comes from CrystalGetValue at the index CodeCheck
					// matched, and a 60-second fever starts alongside it.
					MainPublisher.me.GetCrystal(GaCaData.CrystalGetValue[RestoreNumber]);
					MainPublisher.me.FeverModeStart(60f, false);
				}
				else
				{
					SoundManager.me.Cancel();
				}
			}
		}
		
		// Any branch below that calls PlayerPrefs.SetInt(Checksum_Drip, 1) can succeed only once
		// per device. Branches that never write the key (the refund, retired and several final
		// cases) can be entered again.
		if (PlayerPrefs.GetInt(Checksum_Drip, 0) == 0)
		{
			switch (Checksum_Drip)
			{
			case "REFUND20000":
				// The check is strictly greater: with exactly 20000 crystals nothing is removed
				// and the already-spent message is shown. Either way the panel is stamped with
				// today's date and opened.
				if(MainPublisher.me.Crystal > 20000m)
				{
					SoundManager.me.Congretu();
					MainPublisher.me.GetCrystal(-20000m);
					MainPublisher.me.REFUND_LABEL.text = "크리스탈 20000개가 제거되었습니다.\n개발자에게 문의하세요.";
				}
				else{
					SoundManager.me.Warning();
					MainPublisher.me.REFUND_LABEL.text = "크리스탈을 이미 사용하셨습니다.";
				}
				MainPublisher.me.DATA_LABEL.text = string.Format("{0}", DateTime.Today);
				
				MainPublisher.me.Popup(MainPublisher.me.REFUND_PANEL, true);
				break;

			case "REFUND40000":
				if(MainPublisher.me.Crystal > 40000m)
				{
					SoundManager.me.Congretu();
					MainPublisher.me.GetCrystal(-40000m);
					MainPublisher.me.REFUND_LABEL.text = "크리스탈 40000개가 제거되었습니다.\n개발자에게 문의하세요.";
				}
				else{
					SoundManager.me.Warning();
					MainPublisher.me.REFUND_LABEL.text = "크리스탈을 이미 사용하셨습니다.";
				}
				MainPublisher.me.DATA_LABEL.text = string.Format("{0}", DateTime.Today);
				
				MainPublisher.me.Popup(MainPublisher.me.REFUND_PANEL, true);
				break;

			// DateCheck(0, 0, 0) treats every part as a wildcard, so these codes pass on any date.
			case "GOOGLEPLAY":
			case "ILOVEGOOGLE":
			case "던전999는받았느냐":
			case "문틈팬클럽":
				if(DateCheck(0, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.GetGold(99990000m);
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FeverModeStart(5f, false);
					MainPublisher.me.PopupAllClose();
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "힘내라카툰999":
				// DateCheck(2016, 0, 0) passes on any day of 2016 and fails in every other year,
				// which leads to the Old message instead of a reward.
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.GetGold(100000000m);
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FeverModeStart(5f, false);
					MainPublisher.me.PopupAllClose();
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			// Each group in this run opens a different FreeFood popup, indexes 1 through 6. A date
			// failure shows Old and does not mark the code used.
			case "카툰999추천":
			case "CAFE999":
			case "COFFEE12":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[1], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "":
			case "CHINESE999":
			case "CHINESE12":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[2], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "FREEFOOD":
			case "FIZZAHUT":
			case "PIZZA999":
			case "GIFTPIZZA":
			case "エンディング":
			case "PIZZA12":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[3], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "DEVFEST":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[4], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "SUSHI12":
			case "SUSHI999":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[5], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "STEAK999":
			case "BEEFPARTY":
			case "AWARD!":
			case "STEAK12":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[6], true);
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			// No date check here: the package popup is reopened and the code is marked used right
			// away.
			case "PACKAGAIN":
				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);
				MainPublisher.me.Popup(MainPublisher.me.Package_Popup, true);
				break;
				
			case "천체망원경좀내놔":
				if(DateCheck(2016, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					// Adds one of furniture item 18 to both the owned and placeable counts,
					// refreshes category 5's text and saves the new count. Achievement 43 is
					// granted only when the count at index 3 is exactly 1.
					MainPublisher.me.Furniture_Have_Quantity[18] ++;
					MainPublisher.me.Furniture_Possible_Quantity[18] ++;
					Interior_Item_Category.me.TextUpdate(5);
					GaCaData.Save_Furniture_count(18, true);

					if(MainPublisher.me.Furniture_Have_Quantity[3] == 1)
					{
						MainPublisher.me.AM.Arch_Get(43);
					}

					MainPublisher.me.PopupAllClose();
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			case "FLEEMARKET":
				if(DateCheck(0, 0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Sale();
				}
				else{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}
				break;
				
			// Every string in this list only plays Cancel and shows Old; nothing is granted or
			// marked used.
			case "NOVCOFFEE":
			case "NOVCHINESE":
			case "NOVPIZZA":
			case "11월의짜짜짜장":
			case "10월엔피자10판":
			case "NOVOBERFEST":
			case "11월학센":
			case "11회":
			case "NOVSUSHI":
			case "NOVSTEAK":
			case "11월의회식":
			case "응원쿠폰01":
			case "999PANDAS":
			case "OCTOBERCHINESE":
			case "GIFTMEAL":
			case "GIFTCHINESEFOOD":
			case "THANKYOU":
			case "나는짜장면":
			case "회식의기본":
			case "PIZZAUPDATE":
			case "PPPIZZA":
			case "THANKYOUPIZZA":
			case "개나소나게임개발":
			case "업데이트핏자":
			case "바빠서죄송합니다":
			case "FISHLOVER":
			case "CHOBOB":
			case "아트덕의회사랑":
			case "ILIKESUSHI":
			case "SUSHILOVER":
			case "SUPERINDIE":
			case "RESPECT":
			case "BEERBEAR":
			case "GIFTHAXEN":
			case "HAPPYHOUR":
			case "학센매니아너드독":
			case "10월의커피":
			case "BEEFLOVER":
			case "GIFTBEEF":
			case "BESTFOOD":
			case "BEEFBEEF":
			case "GOOGLECOFFEE":
			case "STARBOOKS":
			case "OCTOBERCOFFEE":
			case "BMERICANO":
			case "GIFTCOFFEE":
			case "COFFEEMANIA":
			case "상담완료":
			case "감사합니다고갱님":
			case "커피정도야":
			case "제가쏩니다":
			case "이정도는괜찮아요":
			case "맛있는소고기":
			case "글로벌출시축하":
			case "소고기는진리":
			case "유저님힘내세요":
			case "믿고하는문틈":
			case "인디개발사문틈":
			case "데브카우의살점":
			case "얼룩소는원래흰색이다":
			case "드디어클라우드저장":
			case "싸구려커피":
			case "자스커피":
			case "수타벅수커피":
			case "커피뷘커피":
			case "폴바쉣커피":
			case "아메리카노VS라떼":
			case "역시프라푸치노":
			case "코피조심":
			case "6월의커피":
			case "짜라짜라짜짜짜":
			case "탕수육VS깐풍기":
			case "단무지VS짜사이":
			case "북경오리VS북경반점":
			case "피자내놔":
			case "6월의피자":
			case "마음쫙피자":
			case "고대기로머리피자":
			case "학센내놔":
			case "힘내세요!":
			case "더이상의버그는네이버":
			case "회는역시우럭":
			case "날로먹는회":
			case "회는역시동해안":
			case "초밥장인토나리":
			case "간장이나초장이냐":
			case "게장은왜없니":
			case "하하하하한우":
			case "소처럼일하고소고기먹기":
			case "해운대암소갈비":
			case "소고기는사리원":
			case "내가젖소":
			case "누렁소VS검은소":
			case "육우VS한우":
			case "장관상탄카툰999":
			case "콘진원은사랑입니다":
			case "복잡할땐짬짜면":
			case "광어반우럭반":
			case "응원쿠폰02":
			case "응원쿠폰03":
			case "응원쿠폰04":
			case "한우일까학센일까":
			case "학센일까한우일까":
			case "최고의템학센":
			case "도미노VS파파존스":
			case "돗자리피자":
			case "짜장VS짬뽕":
			case "커피는아이스":
			case "커피브레이크":
			case "따스한아이스아메리카노":
			case "갸라멜마키아토":
			case "커피는역시테라로사":
			case "드립엔역시커피지":
			case "짜증날땐짜장면":
			case "일요일엔짜장면":
			case "짜증내지말고짜장면":
			case "신속배달은짜장면":
			case "짬뽕보단짜장면":
			case "업데이트보상피자":
			case "피자는역시1인1판":
			case "옥토버페스트가고싶다":
			case "회식은역시회지":
			case "낼름낼름회한접시":
			case "회야말로회식":
			case "사시미보단회":
			case "육회는회회회회회회":
			case "회식의끝판왕한우":
			case "내사랑한우":
			case "한우먹고뿅갔음":
			case "소고기사묵겠지":
			case "쌍붓모드완전강화":
			case "아주그냥막그냥1억원씩막그냥":
			case "리뷰넘나감사한것":
			case "세명만추천하자":
			case "응원쿠폰05":
			case "30%확보!":
			case "아주그냥막그냥30%":
			case "자산30%증가지말입니다":
			case "3명추천하고30%":
			case "30만명돌파기원30%":
			case "세계정복하고만다":
			case "카툰999백만기원":
			case "중고장터소환1":
			case "던전999꿀잼":
			case "문틈게임완전대박":
			case "해외여행실패보상":
			case "한우먹고힘내보세":
			case "유니티는사랑입니다":
			case "응원쿠폰06":
			case "응원쿠폰07":
			case "응원쿠폰08":
			case "응원쿠폰09":
			case "중년기사김봉식영원하라!":
			case "딩고프렌즈넘나귀여운것!":
			case "두둠치가아니라도톰치입니다!":
			case "응원쿠폰10":
			case "응원쿠폰11":
			case "소소한하루넘나달달한것!":
			case "버프스튜디오짱짱맨!":
			case "응원쿠폰12":
			case "냥냐라냥냥냥냥!":
			case "쿠아아앙빅베어좀받아!":
			case "던전에왜왔니도꿀잼이라고!":
			case "응원쿠폰13":
			case "응원쿠폰14":
			case "응원쿠폰15":
			case "응원쿠폰16":
			case "앙큼토끼바닐라!":
			case "대세펭귄은이제주디!":
			case "조만간코인공주가습격한다!":
			case "세계정복은오유인과함께":
			case "세계정복빼고다잘하는루리인!":
			case "인디개발은인디라와함께":
			case "거물커뮤니티스마게":
				SoundManager.me.Cancel();
				Old.SetActive(false);
				Old.SetActive(true);
				break;

			// The three cases from here on write no PlayerPrefs marker, so each can be entered
			// repeatedly.
			case "회복":
				SoundManager.me.Congretu();
				MainPublisher.me.Resetting();
				MainPublisher.me.PopupAllClose();
				break;

			case "나만알자12341231356":
				SoundManager.me.Congretu();
				MainPublisher.me.GetGold(999999999999999999999990000m);
				MainPublisher.me.PopupAllClose();
				break;

			case "크리스탈제로":
				SoundManager.me.Congretu();
				// Passing the negated current total brings the crystal count to zero through the
				// normal GetCrystal path.
				MainPublisher.me.GetCrystal(-MainPublisher.me.Crystal);
				MainPublisher.me.PopupAllClose();
				break;

			case "좋아요회복만만":
				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);
				// Honor is zeroed first, so after GetHonor the value is exactly the granted amount
				// rather than an addition to the old one.
				MainPublisher.me.Honor = 0;
				MainPublisher.me.GetHonor(10000, true);
				MainPublisher.me.PopupAllClose();

				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FeverModeStart(30f, false);
				break;

			case "좋아요오만으루":
				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);
				MainPublisher.me.Honor = 0;
				MainPublisher.me.GetHonor(50000, true);
				MainPublisher.me.PopupAllClose();
				
				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FeverModeStart(30f, false);
				break;
				
			// Unknown text plays Cancel and restarts the Nojam message; the code is not marked.
			default:
				SoundManager.me.Cancel();
				Nojam.SetActive(false);
				Nojam.SetActive(true);
				break;
			}
		}
		else{
			// Reached when the text is already stored with value 1.
			SoundManager.me.Cancel();
			AlreadyUsed.SetActive(false);
			AlreadyUsed.SetActive(true);
		}
	}
	
	/// <summary>
	/// A zero for Year, Month or Day matches any value; every non-zero part must equal the current
	/// local date. For example, DateCheck(2016, 0, 0) is true on any day of 2016, and DateCheck(0,
	/// 0, 0) is always true.
	/// </summary>
	public bool DateCheck(int Year, int Month, int Day)
	{
		if(Year == 0 || Year == DateTime.Now.Year)
		{
			if(Month == 0 || Month == DateTime.Now.Month)
			{
				if(Day == 0 || DateTime.Now.Day == Day)
				{
					return true;
				}else return false;
			}else return false;
		}else return false;
	}
	
	/// <summary>
	/// Parses the typed text as an int and compares it with a value built from today's local year
	/// Y, month M and day D. Each entry C of CrystalGetValue is tried in order with person count P,
	/// and the first match wins. For 1 January 2016 the date terms are 2016·2017 + 2016 + 2 + 137 +
	/// (48 − P) = 4068475 − P, and the reward term is C·(1 + 137 + P), so the sum changes with the
	/// date, P and C.
	/// </summary>
	public bool CodeCheck(string Code)
	{
		int ThatYear = DateTime.Now.Year;
		int ThatMonth = DateTime.Now.Month;
		int ThatDay = DateTime.Now.Day;
		int ThisIsMagicNumber = 137;
		RestoreNumber = 0;
		
		// Logs the expected value for index 3 with fixed factors 47 and 1, which equals the loop's
		// formula when Person_Count is 1.
		Debug.Log(ThatYear * (ThatYear + ThatMonth) + ThatYear * ThatDay + ThatDay * GaCaData.CrystalGetValue[3] + ThatMonth + ThatDay + ThisIsMagicNumber * ThatDay * ThatMonth
		          + ThisIsMagicNumber * ThatMonth * GaCaData.CrystalGetValue[3] + 47 * ThatMonth * ThatDay + 1 * GaCaData.CrystalGetValue[3]);

		for (int i = 0; i < GaCaData.CrystalGetValue.Length; i ++)
		{
			if (int.Parse(Checksum_Drip) == ThatYear * (ThatYear + ThatMonth) + ThatYear * ThatDay + ThatDay * GaCaData.CrystalGetValue[i] + ThatMonth + ThatDay + ThisIsMagicNumber * ThatDay * ThatMonth
			    + ThisIsMagicNumber * ThatMonth * GaCaData.CrystalGetValue[i] + (48 - MainPublisher.me.Person_Count) * ThatMonth * ThatDay + MainPublisher.me.Person_Count * GaCaData.CrystalGetValue[i])
			{
				// The matched index is kept in RestoreNumber so the caller can pay CrystalGetValue
				// at that index.
				RestoreNumber = i;
				return true;
			}

			Debug.Log("안맞음.");
		}
		
		return false;
	}

	/// <summary>
	/// One-time tutorial reward guarded by the TutoTutoFin key; once the key is 1, later calls do
	/// nothing.
	/// </summary>
	public void TutoFin()
	{
		if(PlayerPrefs.GetInt("TutoTutoFin", 0) == 0)
		{
			SoundManager.me.Congretu();
			PlayerPrefs.SetInt("TutoTutoFin", 1);
			MainPublisher.me.GetGold(9990000);
			MainPublisher.me.PopupAllClose();
		}
	}

	/// <summary>
	/// Shows the sign-in button instead of the save button while the game service is not connected,
	/// then opens the save window.
	/// </summary>
	public void OpenSave()
	{
		if(UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forSave_Btn.SetActive(true);
			Save_Btn.SetActive(false);
		}
		else{
			Login_forSave_Btn.SetActive(false);
			Save_Btn.SetActive(true);
		}

		MainPublisher.me.Popup(Save_Window, true);
	}

	public void OpenLoad()
	{
		if(UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forLoad_Btn.SetActive(true);
			Load_Btn.SetActive(false);
		}
		else{
			Login_forLoad_Btn.SetActive(false);
			Load_Btn.SetActive(true);
		}

		// Any no-data notice from an earlier load attempt is hidden before the window opens.
		No_Data.SetActive(false);

		MainPublisher.me.Popup(Load_Window, true);
	}

	/// <summary>
	/// Restarts the Waiting indicator and asks the platform's save service to merge and save data.
	/// On platforms other than Android or iPhone nothing happens.
	/// </summary>
	public void CloudSave()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);

			GoogleSavedGames.Instance.Data_Merge();
		}
		
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);

			GameCenterSave.Instance.Data_Merge();
		}
	}

	/// <summary>
	/// Same dispatch as CloudSave, but it loads the merged data from the platform's save service.
	/// </summary>
	public void CloudLoad()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			
			GoogleSavedGames.Instance.Merged_Data_Load();
		}
		
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			
			GameCenterSave.Instance.Merged_Data_Load();
		}
	}

	public void Close()
	{
		// Passing null with false closes the current popup through MainPublisher.
		MainPublisher.me.Popup(null, false);
	}

	/// <summary>
	/// Tries to connect, then sets both the save and load button pairs from the connection state
	/// read right after the Connect call.
	/// </summary>
	public void Init()
	{
		if(UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.Instance.Connect();
		}
		
		if(UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forLoad_Btn.SetActive(true);
			Login_forSave_Btn.SetActive(true);
			
			Load_Btn.SetActive(false);
			Save_Btn.SetActive(false);
		}
		else{
			Login_forLoad_Btn.SetActive(false);
			Login_forSave_Btn.SetActive(false);
			
			Load_Btn.SetActive(true);
			Save_Btn.SetActive(true);
		}
	}

	public void Ftech()
	{
		// Calls the GameCenterSave fetch directly, without the platform check used by CloudSave
		// and CloudLoad.
		GameCenterSave.Instance.Fetch();
	}
}
