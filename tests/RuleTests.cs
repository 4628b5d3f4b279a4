/*
 * Each fact builds one or more Play launches, seeds PlayerPrefs in the setup callback before the
 * host starts, drives event lines through Do and then reads game statics, prefs or lines printed
 * by `show`. A new Play resets every static, so a test that launches twice can only check the
 * first launch before making the second. Await advances the course until a spawned object exists.
 * The facts depend on running one at a time, because they all share the engine's static state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on, a part at a time.</summary>
public class RuleTests
{
	static GameObject Await(Play play, string name)
	{
		// Each SectionEnd hit spawns more course, up to 40 times. If the object never appears,
		// null is returned, and a caller that reads its transform then throws.
		for(int i = 0; i < 40 && play.Find(name) == null; i++) play.Do("hit SectionEnd");
		return play.Find(name);
	}

	[Fact]
	public void Language_table_has_every_key_in_each_supported_language_and_English_otherwise()
	{
		// This launch is never driven; it only resets statics and captures console output.
		new Play();
		LanguageDictionary.SetLanguage(SystemLanguage.English);
		List<string> keys = LanguageDictionary.stringList.Keys.ToList();
		// Every language in this list must be detected as itself and must hold every key that the
		// English table has.
		foreach(SystemLanguage language in new[] { SystemLanguage.Spanish, SystemLanguage.Portuguese, SystemLanguage.French, SystemLanguage.Italian, SystemLanguage.Japanese, SystemLanguage.German, SystemLanguage.Dutch })
		{
			Application.systemLanguage = language;
			LanguageDictionary.DetectLanguage();
			Assert.Equal(language, LanguageDictionary.systemLanguage);
			Assert.Empty(keys.Except(LanguageDictionary.stringList.Keys));
			// A number goes before " HOURS" and after the roulette's prefix; Japanese needs no space there.
			Assert.StartsWith(" ", LanguageDictionary.stringList[" HOURS"]);
			Assert.True(language == SystemLanguage.Japanese || LanguageDictionary.stringList[""] == "" || LanguageDictionary.stringList[""].EndsWith(" "));
		}
		// Russian is not in the list, so detection falls back to English, where a key such as
		// "BEST: " maps to itself.
		Application.systemLanguage = SystemLanguage.Russian;
		LanguageDictionary.DetectLanguage();
		Assert.Equal(SystemLanguage.English, LanguageDictionary.systemLanguage);
		Assert.Equal("BEST: ", LanguageDictionary.stringList["BEST: "]);
	}

	[Fact]
	public void Bank_caps_a_saved_fortune_and_Life_gives_one_on_the_first_race_or_past_three()
	{
		Play.Gameplay(() =>
		{
			PlayerPrefs.SetInt("bank", 4501);
			PlayerPrefs.SetInt("life", 4);
			PlayerPrefs.SetInt("races", 1);
		});
		// A saved 4501 is above 4500, so the balance falls to 600. With races at 1, four lives is
		// past three, so it falls to 1.
		Assert.Equal(new[] { 600, 1 }, new[] { Bank.balance, Life.balance });
		Play.Gameplay(() =>
		{
			PlayerPrefs.SetInt("bank", 4500);
			PlayerPrefs.SetInt("life", 3);
			PlayerPrefs.SetInt("races", 1);
		});
		Assert.Equal(new[] { 4500, 3 }, new[] { Bank.balance, Life.balance });
		// With no races key the player is on the first race, so even 3 lives become 1.
		Play.Gameplay(() => PlayerPrefs.SetInt("life", 3));
		Assert.Equal(1, Life.balance);
	}

	[Fact]
	public void Game_over_keeps_the_best_time_in_whole_seconds_and_adds_each_run_once_to_the_coin_total_in_four_keys_restarting_past_50000()
	{
		// Each pair is the saved total and the total after one run: 100 becomes 101, while 50001
		// is past 50000 and restarts at 1.
		foreach(int[] saved in new[] { new[] { 100, 101 }, new[] { 50001, 1 } })
		{
			Play play = Play.Run(() =>
			{
				PlayerPrefs.SetFloat("bestTime", 10);
				PlayerPrefs.SetInt("randomUselessNumberOfDeath", saved[0] * 17);
			});
			// Two seconds of running, a coin, a fall on a hurdle and a skipped get-up end the run.
			// The best time of 10 outlasts this run's 2, so it is kept.
			play.Do("wait 2", "hit Coin", "hit HurdleTop", "tap GetUpButton Skip");
			Assert.Equal(10f, PlayerPrefs.GetFloat("bestTime"));
			Assert.Equal(2f, PlayerPrefs.GetFloat("lastTime"), 0);
			int total = saved[1];
			// The same total is stored four times, scaled by 17, 19, 16 and 18, so all four keys
			// must agree.
			Assert.Equal(new[] { total * 17, total * 19, total * 16, total * 18 }, new[] { "randomUselessNumberOfDeath", "randomUselessNumberOfLife", "randomNumberChosenByDevil", "randomNumberChosenByGod" }.Select(PlayerPrefs.GetInt));
			// Escape leaves the game-over panel, and StartGame begins a second run in the same
			// launch.
			play.Do("wait 1.1", "key Escape", "tap Game StartGame");
			// At 59.6 plus 0.1 seconds the timer shows 0:59, because seconds are cut to whole
			// numbers, not rounded to 1:00.
			Timer.secondsCount = 59.6f;
			play.Do("wait 0.1");
			Assert.Equal("\"0:59\"", play.Screen("HUD/Timer"));
			play.Do("hit Coin", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
			// 59 seconds beats the stored 10, so it becomes the shown best.
			Assert.Equal(new[] { "\"0:59\"", "\"BEST: 0:59\"" }, new[] { play.Screen("GameOverPanel/FinalScore"), play.Screen("GameOverPanel/BestScore") });
			Assert.Equal((total + 1) * 17, PlayerPrefs.GetInt("randomUselessNumberOfDeath"));
		}
	}

	[Fact]
	public void Interstitial_follows_game_overs_from_the_second_scene_load_unless_ads_are_removed()
	{
		foreach(int removed in new[] { 0, 1 })
		{
			Play play = Play.Gameplay(() => PlayerPrefs.SetInt("remove_ads", removed));
			// The first game over after the launch never shows an interstitial. Over six more
			// rounds at least one must appear, unless remove_ads is set.
			string first = play.Do("tap Game StartGame", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1", "key Escape");
			Assert.DoesNotContain("ad: interstitial", first);
			string later = "";
			for(int i = 0; i < 6; i++) later += play.Do("tap Game StartGame", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1", "key Escape");
			Assert.Equal(removed == 0, later.Contains("ad: interstitial"));
		}
	}

	[Fact]
	public void Free_coins_button_tells_the_time_to_the_next_gift_in_its_unit_and_hides_without_one()
	{
		Play play = Play.NoLives();
		PlayerPrefs.SetInt("timeRecords", 47);
		PlayerPrefs.SetInt("firstNotification", 1);
		play.Do("hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		GameObject button = play.Find("FreeCoinsButton");
		Assert.False(button.activeSelf);
		foreach(string[] wait in new[] { new[] { "30", "30.0 SECONDS" }, new[] { "150", "2.5 MINUTES" }, new[] { "5400", "1.5 HOUR" }, new[] { "9000", "2.5 HOURS" } })
		{
			// The timing is set while the button is inactive and read once it is enabled again.
			// With lastNotification at the current real time, the whole nextNotification is the
			// wait: 150 s shows as 2.5 minutes, 5400 as 1.5 hours and 9000 as 2.5 hours.
			button.SetActive(false);
			Gift.lastNotification = Time.realtimeSinceStartup;
			Gift.nextNotification = float.Parse(wait[0]);
			button.SetActive(true);
			Assert.Equal("\"" + wait[1] + " FOR GIFT!\"", play.Screen("GameOverPanel/FreeCoinsButton/FreeCoinsText"));
		}
	}

	[Fact]
	public void Level_ups_come_at_35_70_and_140_seconds()
	{
		Play play = Play.Run();
		// Each pair is a timer value and the level the next SectionEnd must give. The thresholds
		// are inclusive: 34.9 still gives 0, and 35 gives 1.
		foreach(float[] step in new[] { new[] { 34.9f, 0 }, new[] { 35f, 1 }, new[] { 69.9f, 1 }, new[] { 70f, 2 }, new[] { 139.9f, 2 }, new[] { 140f, 3 } })
		{
			Timer.secondsCount = step[0];
			play.Do("hit SectionEnd");
			Assert.Equal((int)step[1], Level.manager.level);
		}
		Assert.NotNull(play.Find("LevelUp"));
	}

	[Fact]
	public void Tutorial_course_is_all_one_style_and_later_styles_vary_without_B_beside_C()
	{
		Play tutorial = Play.Gameplay();
		// Without the newTutorial pref the launch stays in the tutorial, whose sections must all
		// be tagged trackA.
		for(int i = 0; i < 10; i++) tutorial.Do("hit SectionEnd");
		Assert.All(Tracks(), tag => Assert.Equal("trackA", tag));
		Play run = Play.Run();
		List<string> styles = new List<string>();
		for(int i = 0; i < 30; i++)
		{
			run.Do("hit SectionEnd");
			// Sections are ordered nearest first, so Last is the farthest section after the hit.
			styles.Add(Tracks().Last());
		}
		Assert.True(styles.Distinct().Count() > 2);
		for(int i = 1; i < styles.Count; i++)
		{
			Assert.NotEqual(styles[i - 1], styles[i]);
			// Neighbouring styles must differ, and trackB may never sit beside trackC in either
			// order.
			Assert.False(new[] { "trackB", "trackC" }.Contains(styles[i - 1]) && new[] { "trackB", "trackC" }.Contains(styles[i]));
		}
	}

	/// <summary>
	/// Returns the tags of the active sections, nearest first.
	/// </summary>
	static IEnumerable<string> Tracks()
	{
		return Play.Sections().Select(g => g.tag);
	}

	[Fact]
	public void Flash_of_the_photographer_spares_runner_5()
	{
		Play.Run().Do("hit FlashTrigger");
		Assert.True(Game.manager.flash.GetComponent<Image>().enabled);
		Assert.Equal("flash", Game.manager.flash.GetComponent<Animator>().lastTrigger);
		// Runner 5 triggers the same flash, but the flash image stays disabled.
		Play.Run(() => PlayerPrefs.SetInt("chosenChar", 5)).Do("hit FlashTrigger");
		Assert.False(Game.manager.flash.GetComponent<Image>().enabled);
	}

	[Fact]
	public void Runner_8_kicks_rivals_in_the_air_but_falls_to_them_on_the_ground()
	{
		Play play = Play.Run(() => PlayerPrefs.SetInt("chosenChar", 8));
		// The W key starts a jump, so 0.2 seconds later the runner is airborne and kicks the
		// rival. Two seconds later it has landed, and the same contact kills it.
		play.Do("key W", "wait 0.2", "hit Rival");
		Assert.False(Player.controller.isDead);
		Assert.True(Audio.manager.flyKick.isPlaying);
		play.Do("wait 2", "hit Rival");
		Assert.True(Player.controller.isDead);
	}

	[Fact]
	public void Runner_9_survives_rivals_and_feeds_on_them()
	{
		Play play = Play.Run(() => PlayerPrefs.SetInt("chosenChar", 9));
		play.Do("wait 15", "hit Rival");
		Assert.False(Player.controller.isDead);
		// After 15 seconds of running, one rival fed on brings the energy bar's height to 0.85.
		Assert.Equal(0.85f, Energy.size.y, 2);
	}

	[Fact]
	public void Runner_10_earns_coins_from_water_level_ups_and_rivals()
	{
		Play play = Play.Run(() => PlayerPrefs.SetInt("chosenChar", 10));
		play.Do("hit Water", "hit LevelUp", "hit Rival");
		// Water pays 2, a level up pays 15 and a rival pays 2, yet the rival still kills the
		// runner.
		Assert.Equal(2 + 15 + 2, Bank.balance);
		Assert.True(Player.controller.isDead);
	}

	[Fact]
	public void Mushroom_makes_the_runner_giant_and_safe_from_rivals_for_ten_seconds()
	{
		Play play = Play.Run();
		// The 0.1 second wait lets the mushroom take effect before the rival reaches the runner.
		play.Do("hit Mushroom", "wait 0.1", "hit Rival");
		Assert.False(Player.controller.isDead);
		Assert.Equal(20f, Player.controller.currentCharacter.localScale.x);
		Assert.True(Special.activated);
		play.Do("wait 10");
		Assert.False(Special.manager.mushroom);
		Assert.False(Special.activated);
		Assert.False(Player.controller.god);
		// After ten seconds the scale returns from 20 to 13.5 and the capsule radius returns to
		// 0.5.
		Assert.Equal(13.5f, Player.controller.currentCharacter.localScale.x);
		Assert.Equal(0.5f, Player.controller.GetComponent<CapsuleCollider>().radius);
	}

	[Fact]
	public void Double_coins_end_after_their_time_or_at_game_over()
	{
		Play play = Play.Run();
		// Double coins have run out after 10.1 seconds, so one coin adds only 1.
		play.Do("hit DoubleCoins", "wait 10.1", "hit Coin");
		Assert.Equal(1, Bank.balance);
		// Game over ends double coins even before their time is up.
		play.Do("hit DoubleCoins", "hit HurdleTop", "tap GetUpButton Skip");
		Assert.False(Special.manager.doubleCoins);
		Assert.False(Special.activated);
	}

	[Fact]
	public void Rival_jumps_at_a_monster_and_falls_into_the_water_when_hit_again_within_the_second()
	{
		Play play = Play.Run();
		play.Do("hit Pond RivalSense");
		NPC rival = play.Find("RivalSense").transform.parent.GetComponent<NPC>();
		Animator model = rival.transform.GetChild(1).GetComponent<Animator>();
		Assert.Equal("jump", model.lastTrigger);
		Assert.True(rival.enabled);
		// A second pond contact within the second makes the rival fall. Its NPC script is
		// disabled, but its collider stays on.
		play.Do("hit Pond RivalSense");
		Assert.Equal("fall", model.lastTrigger);
		Assert.False(rival.enabled);
		Assert.True(rival.collider.enabled);
	}

	[Fact]
	public void Rival_keeps_the_lane_Level_gives_it_when_reused_and_keeps_off_the_lane_its_section_lacks()
	{
		Play play = Play.Run();
		for(int i = 0; i < 150; i++)
		{
			// The GarbageCollector hit frees a rival, and the new section may reuse it.
			play.Do("hit Rival GarbageCollector", "hit SectionEnd");
			GameObject section = Play.Sections().Last();
			// A rival placed for the newest section stands 14 units before that section's z.
			Transform rival = Engine.objects.Where(g => g.name == "Rival" && g.activeSelf).Select(g => g.transform).FirstOrDefault(t => t.position.z == section.transform.position.z - 14);
			if(rival == null) continue;
			float x = rival.position.x;
			// trackB has no lane at x = 2 and trackC has none at x = -2.
			Assert.False((section.tag == "trackB" && x == 2) || (section.tag == "trackC" && x == -2));
			// Only the first 40 sections also check that the rival holds its lane for half a
			// second.
			if(i >= 40) continue;
			play.Do("wait 0.5");
			Assert.Equal(x, rival.position.x, 2);
		}
	}

	[Fact]
	public void Get_up_without_lives_ends_the_run_once_on_giving_up_on_the_countdown_without_a_video_or_after_one_video()
	{
		Play play = Play.NoLives();
		play.Do("hit HurdleTop", "tap GetUpButton GetUp", "alert GIVE UP", "wait 1.1");
		Assert.True(play.Find("GameOverPanel").activeSelf);
		play = Play.NoLives();
		// The countdown has not ended the run after 4.9 seconds, but it has after 6.2, which
		// includes the panel's 1.1 second delay.
		play.Do("hit HurdleTop", "wait 4.9");
		Assert.False(play.Find("GameOverPanel").activeSelf);
		play.Do("wait 1.3");
		Assert.True(play.Find("GameOverPanel").activeSelf);
		play = Play.NoLives();
		// After one watched video the runner gets up. A second fall offers no get-up, and the run
		// ends.
		play.Do("hit HurdleTop", "tap GetUpButton GetUp", "alert YES", "wait 2", "hit HurdleTop", "wait 1.1");
		Assert.False(play.Find("GetUpButton").activeSelf);
		Assert.True(play.Find("GameOverPanel").activeSelf);
		play = Play.NoLives();
		play.Do("hit HurdleTop");
		// The ad service is marked uninitialized, so no video can play after the get-up tap.
		typeof(UnityEngine.Advertisements.Advertisement).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		play.Do("tap GetUpButton GetUp", "wait 6");
		Assert.False(play.Find("GetUpButton").activeSelf);
		// races goes from 1 to 2, so the run was counted as ended exactly once.
		Assert.Equal(2, PlayerPrefs.GetInt("races"));
	}

	[Fact]
	public void Gift_interval_grows_with_each_gift()
	{
		// The entry at index n is the interval expected when "not" records n gifts already given.
		int[] intervals = { 120, 240, 1800, 3600, 7200, 21600 };
		for(int given = 0; given < intervals.Length; given++)
		{
			Play play = Play.Run(() => P31Prefs.setInt("not", given));
			play.Do("hit HurdleTop", "tap GetUpButton Skip", "tap Gift GetGift", "wait 8");
			Assert.Equal(intervals[given], Gift.nextNotification);
		}
	}

	[Fact]
	public void Purchases_deliver_coins_lives_and_runners_and_remove_ads()
	{
		new Play();
		IAPRetriever.RetrieveProduct("coins_pack01");
		Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
		IAPRetriever.RetrieveProduct("rr_coinspack02");
		IAPRetriever.RetrieveProduct("coins_pack03");
		IAPRetriever.RetrieveProduct("life_pack01");
		IAPRetriever.RetrieveProduct("rr_char_33");
		// The three coin packs add up to 67500 coins. life_pack01 sets three lives, and rr_char_33
		// unlocks runner 33.
		Assert.Equal(5000 + 12500 + 50000, PlayerPrefs.GetInt("bank"));
		Assert.Equal(3, PlayerPrefs.GetInt("life"));
		Assert.Equal(1, PlayerPrefs.GetInt("charLock33"));
	}

	[Fact]
	public void Rating_while_the_runner_is_down_pays_300_live_coins()
	{
		Play play = Play.Run();
		// The reward goes to the live Bank balance while the run is paused on the fall.
		play.Do("hit HurdleTop", "tap RatePanel Rate");
		Assert.Equal(300, Bank.balance);
	}

	[Fact]
	public void Music_switched_off_keeps_the_theme_silent_on_the_next_run()
	{
		// A music pref of 1 silences the theme, while the step sound still plays.
		Play.Run(() => PlayerPrefs.SetInt("music", 1));
		Assert.False(Audio.manager.theme.isPlaying);
		Assert.True(Audio.manager.steps.isPlaying);
	}

	[Fact]
	public void Lane_changes_wait_for_each_other_and_jumps_need_the_ground_and_runner_19_alternates()
	{
		Play play = Play.Run(() => PlayerPrefs.SetInt("chosenChar", 19));
		// D pressed during the move to the left lane has no effect, so the runner ends near x =
		// -2.
		play.Do("key A", "key D", "wait 1");
		Assert.InRange(Player.controller.transform.position.x, -2.1f, -1.9f);
		// The second W comes while the runner is still in the air, and the trigger is still
		// "jump".
		play.Do("key W", "wait 0.1", "key W");
		Assert.Equal("jump", Player.controller.animator.lastTrigger);
		// Runner 19 alternates its jumps: the swipe makes the second jump "altJump" and the
		// joystick button makes the third "jump" again.
		play.Do("wait 2", "swipe 0 30");
		Assert.Equal("altJump", Player.controller.animator.lastTrigger);
		play.Do("wait 2", "key Joystick1Button3");
		Assert.Equal("jump", Player.controller.animator.lastTrigger);
	}

	[Fact]
	public void Animals_hop_and_bounce_between_the_track_edges()
	{
		Play play = Play.Run();
		Transform animal = Await(play, "Animal").transform;
		List<float> x = new List<float>();
		bool hopped = false;
		// Forty samples cover ten seconds. The animal must rise above 0.5 at least once and reach
		// both x = 3 and x = -3.
		for(int i = 0; i < 40; i++)
		{
			play.Do("wait 0.25");
			x.Add(animal.position.x);
			hopped |= animal.position.y > 0.5f;
		}
		Assert.True(hopped);
		Assert.True(x.Max() >= 3 && x.Min() <= -3);
	}

	[Fact]
	public void Photographer_turns_to_follow_the_runner()
	{
		Play play = Play.Run();
		Transform photographer = Await(play, "PhotoTrigger").transform.parent;
		Transform body = photographer.GetChild(0);
		float before = body.rotation.eulerAngles.y;
		play.Do("hit PhotoTrigger", "wait 0.5");
		Assert.NotEqual(before, body.rotation.eulerAngles.y);
	}

	[Fact]
	public void Water_boy_jumps_at_ramps_and_falls_when_a_runner_reaches_him()
	{
		Play play = Play.Run();
		// Waiting seven seconds first leads Await to spawn the WaterBoy in a later section.
		play.Do("wait 7");
		GameObject waterBoy = Await(play, "WaterBoy");
		Animator model = waterBoy.transform.GetChild(0).GetComponent<Animator>();
		play.Do("hit BarrierFront WaterBoySense");
		Assert.Equal("jump", model.lastTrigger);
		play.Do("hit Player WaterBoySense");
		Assert.Equal("fall", model.lastTrigger);
		// When a runner reaches him he falls, and his collider is switched off so he no longer
		// blocks the runner.
		Assert.False(waterBoy.collider.enabled);
	}
}
