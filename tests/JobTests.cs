using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, driven with the example's event lines.</summary>
public class JobTests
{
	static float[] Sections()
	{
		// Each entry is the z where a live track section starts, in the order Play.Sections
		// returns them.
		return Play.Sections().Select(g => g.transform.position.z).ToArray();
	}

	[Fact]
	public void Boot_counts_the_launch_starts_the_ads_and_moves_on_and_Escape_quits()
	{
		Play play = new Play();
		Assert.Equal(1, PlayerPrefs.GetInt("bootCount"));
		Assert.True(AdHandler.isVideoAvailable());
		// The boot screen holds for somewhere between 1.5 and 2.1 seconds before loading gameplay.
		// Both waits check that window from each side.
		Assert.DoesNotContain("scene: gameplay", play.Do("wait 1.5"));
		Assert.Contains("scene: gameplay", play.Do("wait 0.6"));
		Assert.Contains("quit", new Play().Do("key Escape"));
	}

	[Fact]
	public void Gameplay_scene_shows_the_saved_runner_in_his_theme_on_a_tutorial_course()
	{
		Play play = Play.Gameplay(() => PlayerPrefs.SetInt("chosenChar", 1));
		Assert.Equal("Tommy Run", Player.controller.currentCharacter.gameObject.name);
		Assert.Equal(3, Level.manager.levelTheme);
		Assert.True(play.Find("Snow").activeSelf);
		// Runners 0 and 15 are unlocked even on a fresh install. Podium15 in the store test relies
		// on that.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("charLock0"), PlayerPrefs.GetInt("charLock15") });
		// Sections are 30 units long, and five are laid out ahead from z 0.
		Assert.Equal(new[] { 0f, 30, 60, 90, 120 }, Sections());
		// The tutorial course carries no rivals and no hurdles. The game-over test checks that
		// they return once the tutorial ends.
		Assert.Null(play.Find("Rival"));
		Assert.Null(play.Find("Hurdle"));
		Assert.Equal("\"0\"", play.Screen("HUD/Bank"));
		Assert.Equal("\"1\"", play.Screen("HUD/Life"));
	}

	[Fact]
	public void Store_shows_the_runner_asks_billing_for_a_locked_one_and_plays_an_unlocked_one()
	{
		Play play = Play.Gameplay();
		play.Do("hit Podium7 Store");
		Assert.Equal("\"Alfred\"", play.Screen("Store/CharName"));
		Assert.Equal("\"Runner number 7.\"", play.Screen("Store/CharDescription"));
		Assert.Equal("[green button]", play.Screen("Store/StartButton"));
		Assert.Equal("\"US$ 0,99\"", play.Screen("Store/CharPrice"));
		Assert.Null(play.Screen("Store/PlayIcon"));
		Assert.Contains("billing: purchase of unlock_char07 refused (unpaid)", play.Do("tap Store StartButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("charLock7"));
		play.Do("leave Podium7 Store", "hit Podium15 Store");
		// Runner 15 is unlocked, so the start button loads the scene instead of calling billing.
		Assert.Contains("scene: gameplay", play.Do("tap Store StartButton", "wait 0.1"));
		Assert.Equal(15, PlayerPrefs.GetInt("chosenChar"));
		Assert.Equal("Pew Die Gump", Player.controller.currentCharacter.gameObject.name);
	}

	[Fact]
	public void Purchase_unlocks_the_runner_removes_ads_and_refreshes_the_store()
	{
		Play play = Play.Gameplay();
		play.Do("hit Podium7 Store");
		GoogleIABManager.purchaseSucceeded("unlock_char07");
		// The store refreshes about half a second after the purchase callback, not at once.
		play.Do("wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt("charLock7"));
		Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
		Assert.Equal("[play]", play.Screen("Store/PlayIcon"));
		Assert.Equal("\"\"", play.Screen("Store/CharPrice"));
	}

	[Fact]
	public void Start_sets_the_run_going()
	{
		Play play = Play.Gameplay();
		play.Do("tap Game StartGame", "wait 5");
		Assert.Equal("\"0:05\"", play.Screen("HUD/Timer"));
		Assert.True(Audio.manager.theme.isPlaying);
		Assert.True(Audio.manager.steps.isPlaying);
		// Five seconds of running puts the runner near z 70, so about 14 units a second. The range
		// allows for frame steps.
		Assert.InRange(Player.controller.transform.position.z, 68f, 71f);
	}

	[Fact]
	public void Keys_and_swipes_change_lane_and_jump()
	{
		Play play = Play.Gameplay();
		play.Do("tap Game StartGame", "key D", "wait 1");
		Assert.InRange(Player.controller.transform.position.x, 1.9f, 2.1f);
		// A swipe of -30 on x counts as a left move, so the runner returns from x 2 to the middle
		// lane.
		play.Do("swipe -30 0", "wait 1");
		Assert.InRange(Player.controller.transform.position.x, -0.1f, 0.1f);
		play.Do("key W", "wait 0.2");
		Assert.True(Player.controller.transform.position.y > 1);
		Assert.Equal("jump", Player.controller.animator.lastTrigger);
	}

	[Fact]
	public void Section_end_recycles_the_section_and_items_left_behind_are_reused()
	{
		Play play = Play.Run();
		GameObject first = Engine.objects.First(g => g.name == "Track" && g.transform.position.z == 0);
		play.Do("hit SectionEnd");
		// The section at z 0 is moved to the front at z 150, so five sections stay live.
		Assert.Equal(new[] { 30f, 60, 90, 120, 150 }, Sections());
		GameObject rival = play.Find("Rival"), hurdle = play.Find("Hurdle");
		play.Do("hit Rival GarbageCollector", "hit Hurdle GarbageCollector");
		Assert.False(rival.activeSelf);
		Assert.Contains(rival.transform, Level.manager.levelGarbage);
		Assert.Contains(hurdle.transform, Level.manager.levelGarbage);
		bool trackReused = false, rivalReused = false, hurdleReused = false;
		// Reuse is random, so the loop may take many sections. The cap of 30 turns a pool that
		// never reuses into a failure instead of an endless loop.
		for(int i = 0; i < 30 && !(trackReused && rivalReused && hurdleReused); i++)
		{
			play.Do("hit SectionEnd");
			trackReused |= first.activeSelf && first.transform.position.z > 150;
			rivalReused |= rival.activeSelf && rival.transform.position.z > 150;
			hurdleReused |= hurdle.activeSelf && hurdle.transform.position.z > 150;
		}
		Assert.True(trackReused);
		Assert.True(rivalReused);
		Assert.True(hurdleReused);
	}

	[Fact]
	public void Pickups_pay_coins_energy_levels_specials_and_lives()
	{
		Play play = Play.Run();
		play.Do("hit Coin");
		Assert.Equal(1, Bank.balance);
		play.Do("wait 10");
		float energy = Energy.size.y;
		play.Do("hit Water");
		// Water adds 0.3 to the energy bar. Ten seconds of draining first leaves room below the
		// full bar of 1.
		Assert.Equal(energy + 0.3f, Energy.size.y, 3);
		play.Do("hit LevelUp");
		// The level-up pays 5 coins (1 + 5 = 6) and refills the energy bar to 1.
		Assert.Equal(6, Bank.balance);
		Assert.Equal(1, Level.manager.level);
		Assert.Equal(1f, Energy.size.y);
		play.Do("hit DoubleCoins", "hit Coin");
		// With double coins one coin pays 2, so 6 + 2 = 8.
		Assert.Equal(8, Bank.balance);
		play.Do("hit ExtraLife");
		Assert.Equal("\"2\"", play.Screen("HUD/Life"));
		play.Do("hit Mushroom");
		Assert.True(Special.manager.mushroom);
		Assert.True(Player.controller.god);
		play.Do("hit LevelUp");
		Assert.Equal(2, Level.manager.level);
	}

	[Fact]
	public void Energy_drains_water_refills_it_and_empty_the_runner_falls()
	{
		Play play = Play.Run();
		play.Do("hit BarrierFront", "tap GetUpButton GetUp", "wait 15");
		// Fifteen seconds after getting up, the bar is down to half.
		Assert.Equal("[energy] scale 0.50", play.Screen("HUD/Energy"));
		play.Do("hit Water", "wait 23.5");
		// After the 0.3 refill, the bar lasts past 23.5 seconds but not past 24.5. The fall comes
		// only when it is empty.
		Assert.False(Player.controller.isDead);
		play.Do("wait 1");
		Assert.True(Player.controller.isDead);
		Assert.Equal("fall", Player.controller.animator.lastTrigger);
	}

	[Fact]
	public void Hazards_fell_the_runner_forward_or_backward_and_the_get_up_button_counts_down()
	{
		Play play = Play.Run();
		play.Do("hit HurdleTop", "wait 1");
		Assert.True(Player.controller.isDead);
		Assert.Equal("fall", Player.controller.animator.lastTrigger);
		// One second after the fall, the get-up countdown reads 4.0.
		Assert.Equal("\"4.0\"", play.Screen("GetUpButton/Countdown"));
		Play.Run().Do("hit BarrierFront");
		Assert.Equal("fallBack", Player.controller.animator.lastTrigger);
		// A barrier hit from the front throws the runner back at 2.5 units a second.
		Assert.Equal(-2.5f, Player.controller.rigidbody.velocity.z);
		// Seed 3 gives a course with a Pond. Other seeds may not.
		Play.Run(null, "--seed", "3").Do("hit Pond");
		Assert.True(Player.controller.isDead);
	}

	[Fact]
	public void Get_up_spends_a_life_and_without_one_a_video_revives()
	{
		Play play = Play.Run();
		// The 25-second wait lets energy drain below 0.75, so the assert after the get-up shows
		// that getting up refills it.
		play.Do("wait 25", "hit HurdleTop", "tap GetUpButton GetUp");
		Assert.False(Player.controller.isDead);
		Assert.True(Player.controller.god);
		Assert.Equal(0, Life.balance);
		Assert.True(Energy.size.y >= 0.75f);
		play = Play.NoLives();
		play.Do("hit HurdleTop");
		Assert.Equal("[watch video]", play.Screen("GetUpButton"));
		Assert.Contains("dialog: You have no extra lives", play.Do("tap GetUpButton GetUp"));
		Assert.Contains("ad: video", play.Do("alert YES"));
		Assert.False(Player.controller.isDead);
		// After a video revive, a life picked up restores the normal countdown.
		play.Do("wait 2", "hit ExtraLife", "hit HurdleTop", "wait 1");
		Assert.Equal("\"4.0\"", play.Screen("GetUpButton/Countdown"));
	}

	[Fact]
	public void Game_over_saves_the_stats_sends_the_scores_shows_the_panel_and_ends_the_tutorial()
	{
		Play play = Play.Gameplay();
		play.Do("tap Game StartGame", "wait 3", "hit HurdleTop");
		string sent = play.Do("tap GetUpButton Skip");
		Assert.Contains("play games: score 3 to YOUR_LEADERBOARD_ID_LONGEST_TIME", sent);
		Assert.Equal(1, PlayerPrefs.GetInt("races"));
		// Three seconds of running plus the frame steps is saved as about 3.03, checked to one
		// decimal.
		Assert.Equal(3.03f, PlayerPrefs.GetFloat("bestTime"), 1);
		// The game-over panel fills in only after a delay of about 1.1 seconds.
		Assert.Null(play.Screen("GameOverPanel/FinalScore"));
		play.Do("wait 1.1");
		Assert.Equal("\"0:03\"", play.Screen("GameOverPanel/FinalScore"));
		Assert.Equal("\"BEST: 0:03\"", play.Screen("GameOverPanel/BestScore"));
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("newTutorial"), PlayerPrefs.GetInt("tutorial") });
		Assert.Contains("scene: gameplay", play.Do("key Escape"));
		Assert.Equal(0, Level.manager.tutorial);
		Assert.NotNull(play.Find("Hurdle"));
		Assert.NotNull(play.Find("Rival"));
	}

	[Fact]
	public void Free_coins_video_pays_thirty_coins()
	{
		Play play = Play.Run(() =>
		{
			PlayerPrefs.SetInt("timeRecords", 47);
			PlayerPrefs.SetInt("races", 1);
		});
		play.Do("wait 15", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Equal("\" FREE COINS!\"", play.Screen("GameOverPanel/FreeCoinsButton/FreeCoinsText"));
		Assert.Contains("ad: video", play.Do("tap FreeCoinsButton Watch"));
		Assert.Equal(30, Bank.balance);
		Assert.Equal(30, PlayerPrefs.GetInt("bank"));
	}

	[Fact]
	public void Gift_pays_its_coins_and_a_notification_brings_the_next_one()
	{
		Play play = Play.Run();
		play.Do("hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Equal("[gift]", play.Screen("GameOverPanel/GiftButton"));
		play.Do("tap Gift GetGift", "wait 8");
		Assert.Equal(200, PlayerPrefs.GetInt("bank"));
		Assert.Equal("\"ROULETTE TIME!\"", play.Screen("GameOverPanel/RouletteButton"));
		// The first gift sets a 120-second interval. At this point it has not yet run out, and
		// three seconds later it has.
		play.Do("key Escape", "wait 117", "tap Game StartGame", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Null(play.Screen("GameOverPanel/GiftButton"));
		play.Do("key Escape", "wait 3", "tap Game StartGame", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Equal("[gift]", play.Screen("GameOverPanel/GiftButton"));
	}

	[Fact]
	public void Roulette_status_tells_the_coins_still_needed_until_a_roll_is_paid()
	{
		foreach(int bank in new[] { 69, 70 })
		{
			Play play = Play.Run(() =>
			{
				PlayerPrefs.SetInt("timeRecords", 47);
				PlayerPrefs.SetInt("races", 1);
				PlayerPrefs.SetInt("bank", bank);
			});
			play.Do("wait 15", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
			// A roulette roll costs 100 coins. With 69 coins the button reads 31 to go, and 30
			// free coins leave 1 to go. With 70 coins the 30 reach exactly 100.
			Assert.Equal("\"" + (100 - bank) + " COINS TO GO!\"", play.Screen("GameOverPanel/RouletteButton"));
			play.Do("tap FreeCoinsButton Watch");
			Assert.Equal(bank == 69 ? "\"1 COINS TO GO!\"" : "\"ROULETTE TIME!\"", play.Screen("GameOverPanel/RouletteButton"));
		}
	}

	[Fact]
	public void Pause_stops_the_game_and_resumes_after_a_countdown_without_counting_twice()
	{
		Play play = Play.Gameplay();
		// Pausing before the run starts is refused and leaves the time scale at 1.
		Assert.Contains("no button", play.Do("focus", "tap PauseButton PauseButton"));
		Assert.Equal(1, Time.timeScale);
		play.Do("tap Game StartGame", "wait 2", "tap PauseButton PauseButton", "wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("\"II\"", play.Screen("PausePanel/PauseCountdown"));
		Assert.Equal("\"0:02\"", play.Screen("HUD/Timer"));
		// Resuming runs a three-second countdown at time scale 0, hence the extra 0.1.
		play.Do("tap PauseButton PauseButton", "wait 3.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(play.Find("PausePanel").activeSelf);
		float seconds = Timer.secondsCount;
		play.Do("wait 1");
		// One second of play adds one second to the timer. The pause countdown must not leave a
		// second timer running.
		Assert.Equal(seconds + 1, Timer.secondsCount, 1);
		play.Do("focus");
		Assert.Equal(0, Time.timeScale);
		play.Do("key Escape", "wait 3.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Rivals_run_in_their_lane_and_jump_at_ramps_and_the_camera_follows()
	{
		Play play = Play.Run();
		Transform rival = play.Find("Rival").transform;
		Vector3 start = rival.position;
		play.Do("wait 1");
		// Rivals run at 7.5 units a second and keep their x.
		Assert.Equal(start.z + 7.5f, rival.position.z, 0);
		Assert.Equal(start.x, rival.position.x, 1);
		play.Do("hit HurdleTop RivalSense", "wait 0.3");
		Transform jumper = play.Find("RivalSense").transform.parent;
		Assert.True(jumper.position.y > 1);
		Transform camera = play.Find("Main Camera").transform;
		// The camera stays 5.5 to 6.5 units behind the runner.
		Assert.InRange(camera.position.z, Player.controller.transform.position.z - 6.5f, Player.controller.transform.position.z - 5.5f);
	}

	[Fact]
	public void Rate_panel_from_the_second_launch_pays_and_stops_asking()
	{
		// One prefs file shared by three launches lets the boot count grow from 1 to 3.
		string prefs = Path.GetTempFileName();
		Play first = Play.Gameplay(null, "--prefs", prefs);
		Assert.False(first.Find("RatePanel").activeSelf);
		first.Close();
		Play second = Play.Gameplay(null, "--prefs", prefs);
		Assert.True(second.Find("RatePanel").activeSelf);
		Assert.Contains("review: Do you like this game?", second.Do("tap RatePanel Rate"));
		// Rating pays 50 coins into the saved bank.
		Assert.Equal(50, PlayerPrefs.GetInt("bank"));
		second.Close();
		Assert.False(Play.Gameplay(null, "--prefs", prefs).Find("RatePanel").activeSelf);
		File.Delete(prefs);
	}

	[Fact]
	public void Play_Games_signs_in_and_out_and_shows_the_boards_only_when_signed_in()
	{
		Play play = Play.Run();
		play.Do("hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Contains("dialog: SIGN IN FIRST!", play.Do("tap GameButton ShowLeaderboards"));
		play.Do("alert Ok", "tap Options ShowOptions", "tap LoginGoogle SignPlayGames");
		Assert.Equal("[red]", play.Screen("Options/LoginGoogle"));
		Assert.Equal("\"SIGN OUT PLAY GAMES\"", play.Screen("Options/LoginGoogle/LoginText"));
		Assert.Contains("play games: leaderboards", play.Do("tap GameButton ShowLeaderboards"));
		Assert.Contains("play games: achievements", play.Do("tap GameButton ShowAchievements"));
		play.Do("tap LoginGoogle SignPlayGames");
		Assert.Equal("\"SIGN IN PLAY GAMES\"", play.Screen("Options/LoginGoogle/LoginText"));
		Assert.Contains("dialog: SIGN IN FIRST!", play.Do("tap GameButton ShowAchievements"));
	}

	[Fact]
	public void Options_open_close_on_Escape_switch_music_and_reset_all()
	{
		// A saved boot count of 1 makes this the second launch, so the rate panel shows.
		Play play = Play.Run(() => PlayerPrefs.SetInt("bootCount", 1));
		Assert.True(play.Find("RatePanel").activeSelf);
		play.Do("hit HurdleTop", "tap GetUpButton Skip", "wait 1.1", "tap Options ShowOptions", "wait 0.1");
		// Opening the options hides the rate panel.
		Assert.False(play.Find("RatePanel").activeSelf);
		play.Do("tap MusicButton ChangeMusic");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal("[music off]", play.Screen("Options/MusicButton"));
		play.Do("tap ResetButton ResetAll");
		Assert.Equal(0, PlayerPrefs.GetInt("races"));
		// Escape closes the options and loads no scene.
		Assert.DoesNotContain("scene:", play.Do("key Escape"));
		Assert.False(play.Find("Options").activeSelf);
	}

	[Fact]
	public void Landscape_alert_comes_after_the_first_race_once()
	{
		// The landscape alert waits past the boot delay, so 2.1 seconds.
		Assert.Contains("dialog: Play on landscape mode!", new Play(() => PlayerPrefs.SetInt("races", 1)).Do("wait 2.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("orientationAlert"));
		Play again = new Play(() =>
		{
			PlayerPrefs.SetInt("races", 1);
			PlayerPrefs.SetInt("orientationAlert", 1);
		});
		Assert.DoesNotContain("dialog:", again.Do("wait 2.1"));
	}

	[Fact]
	public void Texts_come_in_the_device_language()
	{
		Play play = new Play(() => PlayerPrefs.SetInt("races", 1), "--lang", "Spanish");
		Assert.Contains("dialog: Jugar en modo paisaje!", play.Do("wait 2.1"));
		play.Do("alert Ok!", "tap Game StartGame", "hit HurdleTop", "tap GetUpButton Skip", "wait 1.1");
		Assert.Equal("\"MEJOR: 0:00\"", play.Screen("GameOverPanel/BestScore"));
	}
}
