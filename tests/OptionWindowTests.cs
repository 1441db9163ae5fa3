/*
 * xUnit tests that drive the options window through Scene.Click, as the example host does, and
 * check the objects shown, the saved PlayerPrefs and what was printed. All tests share static
 * state (prefs, game service, both save servers, the console), so parallel runs are turned off and
 * the constructor replaces that state before building a fresh scene. Heard reads and clears the
 * printed output, so each check sees only what came since the last one.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew, as the example host does, on Android with nothing saved and not signed in.
public class OptionWindowTests
{
	/// <summary>
	/// Receives Console output once the constructor redirects it: sounds, logs and OpenURL calls.
	/// </summary>
	readonly StringWriter console = new StringWriter();
	static Option_window W { get { return Option_window.me; } }
	static MainPublisher M { get { return MainPublisher.me; } }

	public OptionWindowTests()
	{
		// Cleared first, so MainPublisher's Awake during Start loads zeros.
		PlayerPrefs.DeleteAll();
		// A new game service starts disconnected, so every test begins signed out.
		UM_GameServiceManager.Instance = new UM_GameServiceManager();
		SavedGamesServer.GooglePlay = new SavedGamesServer();
		SavedGamesServer.GameCenter = new SavedGamesServer();
		Console.SetOut(console);
		Start(RuntimePlatform.Android);
	}

	static void Start(RuntimePlatform platform)
	{
		Application.platform = platform;
		Scene.Build();
	}

	static void Click(string line) { Scene.Click(line); }

	// What was printed since the last call: the sounds played, the addresses opened, the logs.
	string Heard()
	{
		string printed = console.ToString();
		console.GetStringBuilder().Clear();
		return printed;
	}

	[Fact]
	public void Option_on_Android_lays_out_the_buttons_and_signs_in()
	{
		Click("Option");
		Assert.True(Scene.Window.activeSelf);
		Assert.False(W.Manner_Label.activeSelf || W.LowPhone_Label.activeSelf || W.BGM_Label.activeSelf || W.Sound_Label.activeSelf);
		Assert.False(W.EndingAgain_btn.activeSelf);
		Assert.False(W.Reset_btn.activeSelf);
		// On Android the expected layout is Drip at -160, Help at 0 and dalnenia at 160, all at y
		// -73, with Reset and EndingAgain hidden while Ending_Count is 0.
		Assert.Equal(new Vector3(0, -73, 0), W.Help_btn.transform.localPosition);
		Assert.Equal(new Vector3(160, -73, 0), W.dalnenia_btn.transform.localPosition);
		Assert.Equal(new Vector3(-160, -73, 0), W.Drip_btn.transform.localPosition);
		// Opening the window is expected to sign in, since the service started disconnected.
		Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.Instance.ConnectionSate);
	}

	[Fact]
	public void The_next_start_on_iPhone_reads_the_saved_settings()
	{
		// Start keeps PlayerPrefs, so these values act as settings saved in an earlier run.
		foreach (string key in new[] { "Manner", "LowPhone", "BGM", "Sound", "Ending_Count" }) PlayerPrefs.SetInt(key, 1);
		Start(RuntimePlatform.IPhonePlayer);
		Click("Option");
		Assert.True(W.Manner_Label.activeSelf && W.LowPhone_Label.activeSelf && W.BGM_Label.activeSelf && W.Sound_Label.activeSelf);
		Assert.True(W.EndingAgain_btn.activeSelf);
		// SoundManager.Start mutes both sources because BGM and Sound load as 1.
		Assert.True(SoundManager.me.BGM_Source.mute && SoundManager.me.Effect_Source.mute);
		Assert.False(W.Drip_btn.activeSelf);
		// On iPhone Drip is hidden and Reset takes the middle slot, with Help moving to the left.
		Assert.Equal(new Vector3(0, -73, 0), W.Reset_btn.transform.localPosition);
		Assert.Equal(new Vector3(160, -73, 0), W.dalnenia_btn.transform.localPosition);
		Assert.Equal(new Vector3(-160, -73, 0), W.Help_btn.transform.localPosition);
	}

	[Theory]
	[InlineData("Manner")]
	[InlineData("LowPhone")]
	public void A_switch_goes_to_1_and_back_saving_its_value_and_showing_its_label(string name)
	{
		Click("Option");
		// The label field is looked up by name so one theory covers both switches.
		var label = (GameObject)typeof(Option_window).GetField(name + "_Label").GetValue(W);
		Click(name + "_Switch");
		Assert.Equal(1, PlayerPrefs.GetInt(name));
		Assert.True(label.activeSelf);
		// Turning a switch on is expected to sound Cancel, and turning it off PlaceSetting.
		Assert.Contains("Cancel", Heard());
		Click(name + "_Switch");
		Assert.Equal(0, PlayerPrefs.GetInt(name));
		Assert.False(label.activeSelf);
		Assert.Contains("PlaceSetting", Heard());
	}

	[Fact]
	public void The_music_is_muted_while_BGM_is_1()
	{
		Click("BGM_Switch");
		Assert.Equal(1, PlayerPrefs.GetInt("BGM"));
		Assert.True(SoundManager.me.BGM_Source.mute);
		Click("BGM_Switch");
		Assert.False(SoundManager.me.BGM_Source.mute);
	}

	[Fact]
	public void Effect_sounds_are_silent_while_Sound_is_1()
	{
		Click("Sound_Switch");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Heard();
		Click("CodeWriting");
		// With effects muted, the Fail sound that CodeWriting plays prints nothing.
		Assert.DoesNotContain("Fail", Heard());
		Click("Sound_Switch");
		Click("CodeWriting");
		Assert.Contains("Fail", Heard());
	}

	[Fact]
	public void The_library_hides_the_tutorial_reward_once_it_was_taken()
	{
		Click("Open_Library");
		Assert.True(W.Tip_Library.activeSelf && W.Tutofin_Btn.activeSelf);
		Click("TutoFin");
		Click("Open_Library");
		Assert.False(W.Tutofin_Btn.activeSelf);
	}

	[Fact]
	public void The_tutorial_reward_pays_once()
	{
		Click("Option");
		Click("Open_Library");
		Click("TutoFin");
		Assert.Contains("Congretu", Heard());
		// The reward is 9990000 gold; Start keeps PlayerPrefs, so what TutoFin saved is expected
		// to block a second payment.
		Assert.Equal(9990000m, M.Gold);
		Assert.False(Scene.Window.activeSelf || W.Tip_Library.activeSelf);
		Start(RuntimePlatform.Android);
		Click("TutoFin");
		Assert.Equal(9990000m, M.Gold);
	}

	[Fact]
	public void Reset_asks_first()
	{
		Click("Reset");
		Assert.True(W.RealReset.activeSelf);
	}

	[Fact]
	public void VisitCredit_opens_the_credit_address()
	{
		Click("VisitCredit");
		Assert.Contains("OpenURL https://studio.example/", Heard());
	}

	[Fact]
	public void CodeWriting_opens_the_code_field_without_the_old_messages()
	{
		// Messages left from an earlier code are turned on by hand to check that CodeWriting hides
		// them.
		W.AlreadyUsed.SetActive(true);
		W.Nojam.SetActive(true);
		W.Old.SetActive(true);
		Click("CodeWriting");
		Assert.Contains("Fail", Heard());
		Assert.False(W.AlreadyUsed.activeSelf || W.Nojam.activeSelf || W.Old.activeSelf);
		Assert.True(W.CodeField.activeSelf);
	}

	[Fact]
	public void EndingAgain_shows_the_ending()
	{
		Click("Option");
		Click("EndingAgain");
		Assert.True(M.Ending.activeSelf);
		Assert.False(Scene.Window.activeSelf);
	}

	[Fact]
	public void Close_closes_the_top_popup_only()
	{
		Click("Option");
		Click("CodeWriting");
		Click("Close");
		Assert.False(W.CodeField.activeSelf);
		Assert.True(Scene.Window.activeSelf);
		Click("Close");
		Assert.False(Scene.Window.activeSelf);
		// A third Close has nothing to close; the test fails if it throws.
		Click("Close");
	}

	[Fact]
	public void GOOGLEPLAY_pays_once_with_a_fever_that_runs_out_with_the_frames()
	{
		Click("Option");
		Click("CodeWriting");
		Click("ChdeCheck GOOGLEPLAY");
		Assert.Contains("Congretu", Heard());
		Assert.Equal(99990000m, M.Gold);
		Assert.True(M.DoubleMode);
		// The code also closes the field and the window; a second use shows AlreadyUsed and pays
		// nothing.
		Assert.False(Scene.Window.activeSelf || W.CodeField.activeSelf);
		Click("ChdeCheck GOOGLEPLAY");
		Assert.Contains("Cancel", Heard());
		Assert.True(W.AlreadyUsed.activeSelf);
		Assert.Equal(99990000m, M.Gold);
		// With 3 s a frame, double mode survives one Update and ends on the second, so the fever
		// is expected to start above 3 s and at most 6 s.
		Time.deltaTime = 3;
		Scene.SendAll("Update");
		Assert.True(M.DoubleMode);
		Scene.SendAll("Update");
		Assert.False(M.DoubleMode);
	}

	[Fact]
	public void A_refund_takes_the_crystals_only_when_there_are_more()
	{
		M.GetCrystal(30000);
		Click("ChdeCheck REFUND20000");
		Assert.Contains("Congretu", Heard());
		// 30000 crystals less the 20000 in the code leave 10000; the 40000 refund exceeds that, so
		// nothing is taken and the label says so.
		Assert.Equal(10000m, M.Crystal);
		Assert.Contains("20000", M.REFUND_LABEL.text);
		Assert.Equal(DateTime.Today.ToString(), M.DATA_LABEL.text);
		Assert.True(M.REFUND_PANEL.activeSelf);
		Click("ChdeCheck REFUND40000");
		Assert.Contains("Warning", Heard());
		Assert.Equal(10000m, M.Crystal);
		Assert.Equal("크리스탈을 이미 사용하셨습니다.", M.REFUND_LABEL.text);
	}

	[Fact]
	public void Expired_codes_and_the_empty_field_are_old()
	{
		// The empty code is among these, so an empty field counts as old; none of them may pay
		// gold or furniture 18.
		foreach (string code in new[] { "힘내라카툰999", "CAFE999", "", "PIZZA12", "DEVFEST", "SUSHI999", "STEAK999", "천체망원경좀내놔", "NOVCOFFEE" })
		{
			W.Old.SetActive(false);
			Click("ChdeCheck " + code);
			Assert.True(W.Old.activeSelf, code);
			Assert.Contains("Cancel", Heard());
		}
		Assert.Equal(0m, M.Gold);
		Assert.Equal(0, M.Furniture_Have_Quantity[18]);
	}

	[Fact]
	public void PACKAGAIN_opens_the_package_and_FLEEMARKET_the_sale()
	{
		Click("Option");
		Click("ChdeCheck PACKAGAIN");
		Assert.True(M.Package_Popup.activeSelf);
		Click("ChdeCheck FLEEMARKET");
		Assert.True(M.Sale_Popup.activeSelf);
		// Each code's popup is expected to close what was open before it.
		Assert.False(M.Package_Popup.activeSelf || Scene.Window.activeSelf);
	}

	[Fact]
	public void The_recovery_code_starts_a_new_game()
	{
		// Gold, crystals, muted music and a fever are all set before the recovery code, which must
		// clear them and leave the saved gold unset.
		M.GetGold(500);
		M.GetCrystal(7);
		Click("BGM_Switch");
		Click("ChdeCheck GOOGLEPLAY");
		Click("ChdeCheck 회복");
		Assert.Equal(0m, M.Gold);
		Assert.Equal(0m, M.Crystal);
		Assert.Equal(0, GaCaData.BGM);
		Assert.False(SoundManager.me.BGM_Source.mute || M.DoubleMode);
		Assert.Equal("", PlayerPrefs.GetString("Gold"));
	}

	[Fact]
	public void The_developer_codes_set_gold_crystals_and_honor()
	{
		Click("ChdeCheck 나만알자12341231356");
		// Above the range of long but within that of decimal.
		Assert.Equal(999999999999999999999990000m, M.Gold);
		M.GetCrystal(5);
		Click("ChdeCheck 크리스탈제로");
		Assert.Equal(0m, M.Crystal);
		Click("ChdeCheck 좋아요회복만만");
		Assert.Equal(10000, M.Honor);
		Assert.True(M.DoubleMode);
		Assert.Equal(30f, M.Fever_Time);
		Click("ChdeCheck 좋아요오만으루");
		// Honor is read after a new start, so the last code is expected to save it.
		Start(RuntimePlatform.Android);
		Assert.Equal(50000, M.Honor);
	}

	[Fact]
	public void Unknown_codes_and_wrong_restore_codes_are_refused()
	{
		// 0012345 is a restore-style code that matches nothing, and it is refused like an unknown
		// one.
		foreach (string code in new[] { "HELLO", "0012345" })
		{
			W.Nojam.SetActive(false);
			Click("ChdeCheck " + code);
			Assert.True(W.Nojam.activeSelf, code);
			Assert.Contains("Cancel", Heard());
		}
		Assert.Equal(0m, M.Crystal);
		Assert.Equal(0f, M.Fever_Time);
	}

	[Fact]
	public void Restore_restores_nothing_as_nothing_was_bought()
	{
		Click("Restore");
		Assert.Contains("nothing is restored", Heard());
		Assert.Equal(0m, M.Crystal);
	}

	[Fact]
	public void The_save_window_offers_the_sign_in_until_signed_in()
	{
		Click("OpenSave");
		Assert.True(W.Save_Window.activeSelf && W.Login_forSave_Btn.activeSelf);
		// Not signed in yet, so only the sign-in button shows; Option signs in, after which the
		// save button replaces it.
		Assert.False(W.Save_Btn.activeSelf);
		Click("Option");
		Click("OpenSave");
		Assert.True(W.Save_Btn.activeSelf);
		Assert.False(W.Login_forSave_Btn.activeSelf);
	}

	[Fact]
	public void The_load_window_offers_the_sign_in_until_signed_in()
	{
		// No_Data left from an earlier load is turned on to check that OpenLoad hides it.
		W.No_Data.SetActive(true);
		Click("OpenLoad");
		Assert.True(W.Load_Window.activeSelf && W.Login_forLoad_Btn.activeSelf);
		Assert.False(W.Load_Btn.activeSelf || W.No_Data.activeSelf);
		Click("Option");
		Click("OpenLoad");
		Assert.True(W.Load_Btn.activeSelf);
		Assert.False(W.Login_forLoad_Btn.activeSelf);
	}

	[Fact]
	public void Init_signs_in_and_shows_the_save_and_load_buttons()
	{
		// Offline makes Connect fail, so Init must leave the sign-in buttons.
		UM_GameServiceManager.Instance.Offline = true;
		Click("Init");
		Assert.True(W.Login_forSave_Btn.activeSelf && W.Login_forLoad_Btn.activeSelf);
		Assert.False(W.Save_Btn.activeSelf || W.Load_Btn.activeSelf);
		UM_GameServiceManager.Instance.Offline = false;
		Click("Init");
		Assert.True(W.Save_Btn.activeSelf && W.Load_Btn.activeSelf);
		Assert.False(W.Login_forSave_Btn.activeSelf || W.Login_forLoad_Btn.activeSelf);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.IPhonePlayer)]
	public void A_cloud_save_brings_the_progress_back_on_a_new_phone(RuntimePlatform platform)
	{
		// The save servers survive Start and the wiped prefs, so the third start, which reads only
		// PlayerPrefs, proves that the load saved every value locally.
		Start(platform);
		M.GetGold(100);
		M.GetCrystal(20);
		M.GetHonor(3, true);
		M.Furniture_Have_Quantity[18] = 1;
		M.Furniture_Possible_Quantity[2] = 4;
		GaCaData.Ending_Count = 2;
		Click("CloudSave");
		Assert.False(W.Waiting.activeSelf);
		Assert.True(W.Save_Fin.activeSelf);
		PlayerPrefs.DeleteAll();
		Start(platform);
		Click("Option");
		Click("OpenLoad");
		Click("CloudLoad");
		Assert.False(W.Waiting.activeSelf || W.Load_Window.activeSelf || Scene.Window.activeSelf);
		Start(platform);
		Assert.Equal(100m, M.Gold);
		Assert.Equal(20m, M.Crystal);
		Assert.Equal(3, M.Honor);
		Assert.Equal(1, M.Furniture_Have_Quantity[18]);
		Assert.Equal(4, M.Furniture_Possible_Quantity[2]);
		Assert.Equal(2, GaCaData.Ending_Count);
	}

	[Fact]
	public void A_load_with_no_saved_game_shows_No_Data_and_elsewhere_nothing_happens()
	{
		Click("CloudLoad");
		Assert.False(W.Waiting.activeSelf);
		Assert.True(W.No_Data.activeSelf);
		// On LinuxPlayer neither save server is expected to be used, so none of the three messages
		// shows.
		Start(RuntimePlatform.LinuxPlayer);
		Click("CloudSave");
		Click("CloudLoad");
		Assert.False(W.Waiting.activeSelf || W.Save_Fin.activeSelf || W.No_Data.activeSelf);
	}

	[Fact]
	public void Ftech_fetches_the_Game_Center_save()
	{
		Start(RuntimePlatform.IPhonePlayer);
		M.GetGold(42);
		Click("CloudSave");
		Click("Ftech");
		// Gold leads the merged text, so the fetched copy starts with 42/.
		Assert.StartsWith("42/", GameCenterSave.Instance.Fetched_Data);
	}
}
