// The host's part, which Unity does on a phone: builds the scenes "intro" and "gameplay" in code (art and
// sound are blank placeholders), runs the frames and delivers the player's events, read a line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Prime31;

/// <summary>
/// Drives the game from text lines. It keeps the prefab templates and the Canvas of the current
/// scene, and both are rebuilt on each scene load.
/// </summary>
public class Host
{
	/// <summary>
	/// Null unless --prefs was given; then prefs are loaded at start and saved by Close.
	/// </summary>
	string prefsFile;
	/// <summary>
	/// Templates registered while the current scene was built. Each builder clears the list, so
	/// Contact copies only templates of this scene.
	/// </summary>
	List<GameObject> prefabs = new List<GameObject>();
	/// <summary>
	/// Set only by BuildGameplay and cleared by BuildIntro, so Show prints no UI in the intro.
	/// </summary>
	GameObject canvas;

	public static void Main(string[] args)
	{
		Host host = new Host(args);
		string line;
		// The && stops at end of input before calling Do. Either way out, end of input or a quit,
		// reaches Close.
		while((line = Console.ReadLine()) != null && host.Do(line)) { }
		host.Close();
	}

	/// <summary>Options: --lang LANGUAGE, --prefs FILE, --seed N.</summary>
	public Host(string[] args)
	{
		// Without --seed each run gets a different seed, so random choices only repeat when a seed
		// is given.
		int seed = Environment.TickCount;
		// Options come in pairs. A final option with no value after it fails the loop test and is
		// ignored. A bad --lang or --seed value throws out of the constructor, because nothing
		// here catches it.
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			// The language name is matched ignoring case.
			if(args[i] == "--lang") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1], true);
			else if(args[i] == "--prefs") prefsFile = args[i + 1];
			else if(args[i] == "--seed") seed = int.Parse(args[i + 1]);
			else throw new ArgumentException("unknown option " + args[i]);
		}
		// Seeded before any scene is built, so random choices made while building also follow the
		// seed.
		UnityEngine.Random.InitState(seed);
		// Loaded before the first scene, so Awake methods that read prefs already see saved
		// values; Audio, for example, reads "music".
		if(prefsFile != null) PlayerPrefs.Load(prefsFile);
		// Both builders are registered under their scene names before the first LoadLevel call, so
		// a switch from intro to gameplay finds its builder.
		Engine.scenes["intro"] = BuildIntro;
		Engine.scenes["gameplay"] = BuildGameplay;
		Engine.LoadLevel("intro");
	}

	/// <summary>Saves the prefs, as the phone keeps them between launches.</summary>
	public void Close()
	{
		if(prefsFile != null) PlayerPrefs.Save(prefsFile);
	}

	/// <summary>Carries out one event line; false once the game has ended.</summary>
	public bool Do(string line)
	{
		// Empty entries are dropped, so repeated spaces are harmless and a blank line does nothing
		// but keeps the run going.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return true;
		try
		{
			switch(w[0])
			{
				// Seconds become frames at 30 per second: "wait 1.5" runs 45 frames, "wait 0.01"
				// rounds 0.3 down to none. The invariant culture reads "1.5" the same under any
				// locale.
				case "wait": Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 30)); break;
				case "key": Key(Enum.Parse<KeyCode>(w[1], true)); break;
				case "swipe": Swipe(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				// The list is snapshotted with ToList, so handlers that add or remove objects do
				// not change the loop's sequence.
				case "focus": foreach(GameObject go in Engine.objects.Where(g => g.activeInHierarchy).ToList()) Engine.Send(go, "OnApplicationFocus", true); break;
				case "tap": Tap(w[1], w[2]); break;
				// With only one name the other party is the runner, because Contact takes a null
				// second name as the runner.
				case "hit": Contact(w[1], w.Length > 2 ? w[2] : null, true); break;
				case "leave": Contact(w[1], w.Length > 2 ? w[2] : null, false); break;
				case "alert":
					// Trim comes first so leading spaces don't shift the offset; Substring(5) then
					// drops the word "alert" and keeps the rest, spaces included, as the button.
					// The word "cancel" becomes null, which answers by cancelling.
					string button = line.Trim().Substring(5).Trim();
					if(!EtceteraAndroidManager.answerAlert(button == "cancel" ? null : button)) Console.WriteLine("no such dialog button: " + button);
					break;
				case "show": Show(); break;
				case "quit": Engine.quit = true; break;
				// An unknown word lands in the same handler as a missing or unreadable argument.
				default: throw new FormatException();
			}
		}
		catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing argument gives IndexOutOfRangeException, a bad number FormatException and
			// an unknown key name ArgumentException. Game code that throws one of these three
			// during the frames is reported the same way, and the run goes on.
			Console.WriteLine("can't read: " + line);
		}
		// Game code may set Engine.quit during the frames too, not only the quit line.
		if(Engine.quit) Console.WriteLine("quit");
		return !Engine.quit;
	}

	void Frames(int count)
	{
		// A wait ends early once the game quits, so no frames run after it.
		for(int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>Down (and held) for a frame, up the next.</summary>
	void Key(KeyCode key)
	{
		// The key is down and held in the first frame, and released in the second, so each key
		// line costs two frames.
		Input.down.Add(key);
		Input.held.Add(key);
		Frames(1);
		Input.up.Add(key);
		Frames(1);
	}

	/// <summary>One touch moving in the lower half of the screen for a frame.</summary>
	void Swipe(float dx, float dy)
	{
		// Unity's touch origin is the bottom left, so a quarter of the height is in the lower half
		// of the screen.
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2f, Screen.height / 4f), deltaPosition = new Vector2(dx, dy) });
		Frames(1);
	}

	/// <summary>A button press: the public method of the scripts on the named object.</summary>
	void Tap(string name, string method)
	{
		GameObject go = Find(name, true);
		// Reflection checks that some script on the object has a public method of that exact name;
		// otherwise nothing is sent.
		if(go == null || !go.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethod(method) != null))
		{
			Console.WriteLine("no button " + name + " " + method);
			return;
		}
		Engine.Send(go, method);
	}

	/// <summary>A contact with the runner, or between two objects; a name not in the scene is taken from a fresh copy of the prefab that holds it, placed at the runner.</summary>
	void Contact(string name, string otherName, bool enter)
	{
		// Runner is null in the intro, and also when Player.controller still points at an object
		// from an earlier scene.
		if(Runner() == null)
		{
			Console.WriteLine("nothing to touch: no runner in this scene");
			return;
		}
		GameObject runner = Runner().gameObject;
		// Find with button false only returns active objects whose collider, if any, is on.
		GameObject a = Find(name, false), b = otherName == null ? runner : Find(otherName, false);
		// Only a name missing from the scene is looked up in the templates. Whole template
		// hierarchies are searched, and the first template registered wins.
		GameObject prefab = a == null ? prefabs.FirstOrDefault(p => Named(p.transform, name) != null) : null;
		// The whole template is copied at the runner and the named part is taken from the copy.
		// "hit Coin" copies the Coins group of three and touches its first Coin.
		if(prefab != null) a = Named((Transform)UnityEngine.Object.Instantiate(prefab.transform, runner.transform.position, Quaternion.identity), name).gameObject;
		if(a == null || b == null)
		{
			Console.WriteLine("nothing to touch: " + (a == null ? name : otherName));
			return;
		}
		// An object without a Collider still takes part; its partner then receives null.
		Collider ca = a.collider, cb = b.collider;
		if((ca != null && !ca.enabled) || (cb != null && !cb.enabled))
		{
			Console.WriteLine("no contact: a collider is off");
			return;
		}
		// An exit is sent as a trigger exit whatever the trigger flags are.
		if(!enter)
		{
			Engine.Send(a, "OnTriggerExit", cb);
			Engine.Send(b, "OnTriggerExit", ca);
		}
		else if((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
		{
			Engine.Send(a, "OnTriggerEnter", cb);
			Engine.Send(b, "OnTriggerEnter", ca);
		}
		else
		{
			Engine.Send(a, "OnCollisionEnter", new Collision(b));
			Engine.Send(b, "OnCollisionEnter", new Collision(a));
		}
	}

	/// <summary>
	/// The active scene object of that name nearest the runner; for a button, a hidden one too unless it is
	/// a picture (a button elsewhere may target it); for a contact, one whose collider is on.
	/// </summary>
	public GameObject Find(string name, bool button)
	{
		// Distances are measured from the runner, or from the origin when there is none.
		Vector3 at = Runner() != null ? Runner().transform.position : Vector3.zero;
		// For a button, a hidden Image is excluded: PauseButton is built hidden, so "tap
		// PauseButton" fails until the game shows it, while the Text-only RouletteButton is found
		// even when hidden.
		return Engine.objects.Where(g => g.name == name && (button ? g.activeInHierarchy || g.GetComponent<Image>() == null : (g.activeInHierarchy && (g.collider == null || g.collider.enabled))))
			.OrderBy(g => g.activeInHierarchy ? 0 : 1).ThenBy(g => Distance(g.transform.position, at)).FirstOrDefault();
	}

	/// <summary>The runner of this scene; Player.controller stays set from an earlier one.</summary>
	static Player Runner()
	{
		// Player.controller is static and survives scene loads, so membership in the current
		// object list is checked as well.
		return Player.controller != null && Player.controller.gameObject.inScene() ? Player.controller : null;
	}

	static Transform Named(Transform t, string name)
	{
		// Depth-first: the object itself first, then each child in index order. Returns null when
		// no descendant has the name.
		return t.gameObject.name == name ? t : t.Children().Select(c => Named(c, name)).FirstOrDefault(c => c != null);
	}

	static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>Prints the active objects under the Canvas with their text or sprite, the runner and the time scale.</summary>
	void Show()
	{
		if(canvas != null && canvas.inScene())
		{
			// The Canvas itself carries no text or picture, so printing starts at its children.
			foreach(Transform child in canvas.transform.Children()) Print(child, "");
		}
		Player p = Runner();
		if(p != null)
		{
			Console.WriteLine("runner: " + p.currentCharacter.gameObject.name + " at " + p.transform.position + " dead " + p.isDead + " god " + p.god + " animation " + p.animator.lastTrigger);
		}
		Console.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
	}

	static void Print(Transform t, string path)
	{
		GameObject go = t.gameObject;
		// Stopping at an inactive object also skips its whole subtree, which matches
		// activeInHierarchy.
		if(!go.activeSelf) return;
		path += go.name;
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		string what = "";
		// A disabled image prints no sprite, so Flash stays silent until enabled.
		if(image != null && image.enabled && image.sprite != null) what += " [" + image.sprite.name + "]";
		// Energy sets the bar's y scale, so at half energy this prints "scale 0.50".
		if(image != null && t.localScale.y != 1) what += " scale " + t.localScale.y.ToString("F2", CultureInfo.InvariantCulture);
		// Newlines are flattened so each object stays on one output line.
		if(text != null) what += " \"" + text.text.Replace("\n", " ") + "\"";
		// An object with nothing to print is skipped, but its name still prefixes its children's
		// paths, as in "HUD/Bank".
		if(what != "") Console.WriteLine(path + ":" + what);
		foreach(Transform child in t.Children()) Print(child, path + "/");
	}

	// Scene building.

	static GameObject Make(string name, GameObject parent = null, int layer = 0, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { layer = layer, tag = tag };
		if(parent != null) go.transform.parent = parent.transform;
		// Deactivated after parenting, so the object is hidden within its parent.
		if(!active) go.SetActive(false);
		return go;
	}

	static Collider Trigger(GameObject go)
	{
		// Built as a plain Collider with isTrigger on, so contacts with it go to Contact's trigger
		// branch.
		Collider c = go.AddComponent<Collider>();
		c.isTrigger = true;
		return c;
	}

	static Text Label(string name, GameObject parent, bool active = true)
	{
		// Layer 5 is used for every UI object built here.
		return Make(name, parent, 5, "Untagged", active).AddComponent<Text>();
	}

	static Image Picture(string name, GameObject parent, string sprite, bool active = true)
	{
		Image image = Make(name, parent, 5, "Untagged", active).AddComponent<Image>();
		// Each sprite is named after its picture so Show can print it.
		image.sprite = new Sprite(sprite);
		return image;
	}

	/// <summary>Turns the object into a template that Level and the contacts copy.</summary>
	Transform Prefab(GameObject go)
	{
		Engine.Prefab(go);
		// Also recorded here so Contact can find the template by name.
		prefabs.Add(go);
		return go.transform;
	}

	Transform Pickup(string name, string tag, int layer)
	{
		GameObject go = Make(name, null, layer, tag);
		Trigger(go);
		return Prefab(go);
	}

	static Transform[] Themes(Func<int, Transform> make)
	{
		// make is called with 0 to 5, one template per theme; the callers in BuildLevel ignore the
		// index.
		return Enumerable.Range(0, 6).Select(make).ToArray();
	}

	void BuildIntro()
	{
		// Clearing these drops the gameplay scene's templates and Canvas, so neither Contact nor
		// Show reaches them.
		prefabs.Clear();
		canvas = null;
		Make("Intro").AddComponent<Intro>();
	}

	void BuildGameplay()
	{
		prefabs.Clear();
		Game game = Make("Game").AddComponent<Game>();
		Make("LanguageDictionary").AddComponent<LanguageDictionary>();
		Make("AdHandler").AddComponent<AdHandler>();
		Make("IAPRetriever").AddComponent<IAPRetriever>();
		Audio audio = Make("Audio").AddComponent<Audio>();
		foreach(string source in new[] { "theme", "steps", "deathAudio", "pewDeath", "gameOver", "moedas", "flyKick", "scream", "zombie", "water", "flash", "levelUp" })
		{
			// Each listed name must match a public field of Audio; GetField returns null for any
			// other, and SetValue then throws. Every source is a separate AudioSource on the Audio
			// object.
			typeof(Audio).GetField(source).SetValue(audio, audio.gameObject.AddComponent<AudioSource>());
		}
		audio.death = new AudioClip("death");
		audio.waterSplash = new AudioClip("water splash");
		Gift gift = Make("Gift").AddComponent<Gift>();
		FirstAlerts firstAlerts = Make("FirstAlerts").AddComponent<FirstAlerts>();
		Menu menu = Make("Menu").AddComponent<Menu>();
		menu.everyplay = Make("Everyplay", null, 0, "Untagged", false);

		// The runner: the Player script waits, disabled, for the run to start.
		GameObject runner = Make("Player", null, 8, "Player");
		Make("Shield", runner, 0, "Untagged", false);
		Player player = runner.AddComponent<Player>();
		// Disabled so the Player script waits until the run starts.
		player.enabled = false;
		runner.AddComponent<PlayerCollider>();
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<CapsuleCollider>();
		runner.AddComponent<AudioSource>();
		// Both arrays are sized by Game.charNames, one model template and one controller per name.
		player.character = new Transform[Game.charNames.Length];
		player.animatorController = new RuntimeAnimatorController[Game.charNames.Length];
		for(int i = 0; i < Game.charNames.Length; i++)
		{
			GameObject model = Make(Game.charNames[i]);
			model.AddComponent<Animator>();
			player.character[i] = Prefab(model);
			player.animatorController[i] = new RuntimeAnimatorController("runner " + i);
		}
		player.jumpAudio = new[] { new AudioClip("pew jump") };
		player.dust = Make("Dust").AddComponent<ParticleSystem>().transform;
		player.waterSplash = Make("RunnerSplash").AddComponent<ParticleSystem>().transform;

		Level level = Make("Level").AddComponent<Level>();
		BuildLevel(level);

		Follow follow = Make("Main Camera").AddComponent<Follow>();
		follow.followX = follow.followY = follow.followZ = follow.lookAtXZ = true;
		follow.distanceY = 3;
		follow.distanceZ = -8;
		Trigger(Make("GarbageCollector")).gameObject.AddComponent<GarbageCollector>();
		game.waterSplash = new[] { Make("Splash0").AddComponent<ParticleSystem>().transform, Make("Splash1").AddComponent<ParticleSystem>().transform };

		canvas = Make("Canvas", null, 5);
		GameObject hud = Make("HUD", canvas, 5);
		hud.AddComponent<Animator>();
		Label("Bank", hud).gameObject.AddComponent<Bank>();
		Label("Life", hud).gameObject.AddComponent<Life>();
		Label("Timer", hud).gameObject.AddComponent<Timer>();
		Picture("Energy", hud, "energy").gameObject.AddComponent<Energy>();
		Make("Special", hud, 5).AddComponent<Special>();
		// Built hidden, so Find skips it until the game shows it.
		Image pauseButton = Picture("PauseButton", hud, "pause", false);
		Pause pause = pauseButton.gameObject.AddComponent<Pause>();
		pause.pausePanel = Make("PausePanel", canvas, 5, "Untagged", false);
		pause.pauseCountdown = Label("PauseCountdown", pause.pausePanel);
		Image flash = Picture("Flash", canvas, "flash");
		// The image is off but the object stays active, so its Animator can still be reached.
		flash.enabled = false;
		flash.gameObject.AddComponent<Animator>();

		Image getUpImage = Picture("GetUpButton", canvas, "get up", false);
		GetUpButton getUp = getUpImage.gameObject.AddComponent<GetUpButton>();
		getUp.getUpImage = getUpImage;
		getUp.countdown = Label("Countdown", getUp.gameObject);
		getUp.buttonSprite = new[] { new Sprite("get up"), new Sprite("watch video") };

		GameObject gameOver = Make("GameOverPanel", canvas, 5, "Untagged", false);
		GameOver gameOverScript = gameOver.AddComponent<GameOver>();
		game.finalScore = Label("FinalScore", gameOver);
		game.bestScore = Label("BestScore", gameOver);
		game.gameOverBank = Picture("GameOverBank", gameOver, "coins", false).gameObject;
		gift.giftButton = Picture("GiftButton", gameOver, "gift", false).gameObject;
		Image freeCoinsImage = Picture("FreeCoinsButton", gameOver, "video");
		FreeCoinsButton freeCoins = freeCoinsImage.gameObject.AddComponent<FreeCoinsButton>();
		freeCoins.freecoinsButton = freeCoins.gameObject;
		freeCoins.freeCoinsImage = freeCoinsImage;
		freeCoins.freeCoinsText = Label("FreeCoinsText", freeCoins.gameObject);
		gift.freeCoinsButton = freeCoins.gameObject;
		gift.rouletteButton = Label("RouletteButton", gameOver).gameObject;
		gift.rouletteButton.AddComponent<Roulette>();
		Picture("GameButton", gameOver, "leaderboards").gameObject.AddComponent<GameButton>();

		GameObject options = Make("Options", canvas, 5, "Untagged", false);
		options.AddComponent<Options>();
		gameOverScript.options = options;
		MusicButton music = Picture("MusicButton", options, "music on").gameObject.AddComponent<MusicButton>();
		music.musicButtonSprite = new[] { new Sprite("music on"), new Sprite("music off") };
		Image loginBack = Picture("LoginGoogle", options, "green");
		LoginGoogle login = loginBack.gameObject.AddComponent<LoginGoogle>();
		login.loginBack = loginBack;
		login.loginText = Label("LoginText", login.gameObject);
		login.red = new Sprite("red");
		login.green = new Sprite("green");
		Picture("ResetButton", options, "reset").gameObject.AddComponent<ResetButton>();
		OnEnableDisable onEnableDisable = Make("OptionsOpened", options, 5).AddComponent<OnEnableDisable>();

		GameObject rate = Make("RatePanel", canvas, 5, "Untagged", false);
		RateTheGame rateTheGame = rate.AddComponent<RateTheGame>();
		rateTheGame.starStatus = new[] { new Sprite("star off"), new Sprite("star on") };
		// Five stars, all starting with the off sprite.
		rateTheGame.starImage = Enumerable.Range(0, 5).Select(i => Picture("Star" + i, rate, "star off")).ToArray();
		onEnableDisable.target = rate;

		GameObject store = Make("Store", canvas, 5);
		CharacterSelector selector = store.AddComponent<CharacterSelector>();
		Trigger(store);
		store.AddComponent<AudioSource>();
		selector.charName = Label("CharName", store);
		selector.charDescription = Label("CharDescription", store);
		selector.charPrice = Label("CharPrice", store);
		selector.playIcon = Picture("PlayIcon", store, "play");
		selector.startButton = Picture("StartButton", store, "orange button");
		selector.greenButton = new Sprite("green button");
		selector.orangeButton = new Sprite("orange button");
		selector.Facebook = Picture("Facebook", store, "facebook", false).gameObject;
		for(int i = 0; i < Game.charNames.Length; i++)
		{
			GameObject podium = Make("Podium" + i, store, 19);
			CharDetails details = podium.AddComponent<CharDetails>();
			details.number = i;
			details.description = "Runner number " + i + ".";
			podium.AddComponent<Animator>();
			podium.AddComponent<AudioSource>();
			podium.AddComponent<Collider>();
			Make("Model", podium, 19);
			// Podiums stand 3 units apart along x; Podium2 is at x = 6.
			podium.transform.localPosition = new Vector3(3 * i, 0, 0);
		}

		// Wired after every panel exists, so each field points at an object built above.
		game.pauseButton = pauseButton.gameObject;
		game.panelGameOver = gameOver;
		game.panelHUD = hud;
		game.panelRate = rate;
		game.getUpButton = getUp.gameObject;
		game.flash = flash.gameObject;
		firstAlerts.panelRate = rate;
	}

	void BuildLevel(Level level)
	{
		level.snow = Make("Snow", null, 0, "Untagged", false);
		string[] tracks = { "trackA", "trackF", "trackB", "trackC", "trackE" };
		// One track template per tag. trackF holds a Pond trigger on layer 16, trackE a Stream
		// trigger on layer 17.
		level.trackLayout = tracks.Select(tag =>
		{
			GameObject track = Make("Track", null, 0, tag);
			track.AddComponent<Renderer>();
			if(tag == "trackF") Trigger(Make("Pond", track, 16));
			if(tag == "trackE") Trigger(Make("Stream", track, 17));
			return Prefab(track);
		}).ToArray();
		level.terrainMaterial = Enumerable.Range(0, 6).Select(i => new Material("terrain " + i)).ToArray();
		GameObject end = Make("SectionEnd", null, 11);
		Trigger(end);
		level.levelDestroyer = Prefab(end);
		level.wall = Themes(i => Prefab(Make("Wall")));
		level.outsideTrees = Themes(i => Prefab(Make("OutsideTrees")));
		level.tree = Themes(i => Prefab(Make("Tree")));
		level.bush = Themes(i => Prefab(Make("Bush")));
		level.decoLayout = Enumerable.Range(0, 3).Select(i => Prefab(Make("Deco"))).ToArray();

		level.obstacle = new Transform[2];
		for(int i = 0; i < 2; i++)
		{
			// The Hurdle gets layer 24 and tag obstacle0, the Barrier layer 25 and tag obstacle1.
			// Their child triggers use layers 12 and 13.
			GameObject obstacle = Make(i == 0 ? "Hurdle" : "Barrier", null, 24 + i, "obstacle" + i);
			obstacle.AddComponent<Rigidbody>();
			obstacle.AddComponent<Collider>();
			Trigger(Make(i == 0 ? "HurdleTop" : "BarrierFront", obstacle, i == 0 ? 12 : 13));
			level.obstacle[i] = Prefab(obstacle);
		}
		level.animal = Themes(i =>
		{
			GameObject animal = Make("Animal", null, 18, "animal");
			animal.AddComponent<Animator>();
			animal.AddComponent<AudioSource>();
			animal.AddComponent<Rigidbody>();
			animal.AddComponent<Collider>();
			animal.AddComponent<Animal>();
			return Prefab(animal);
		});

		GameObject waterBoy = Make("WaterBoy", null, 14, "waterboy");
		waterBoy.AddComponent<Rigidbody>();
		waterBoy.AddComponent<Collider>();
		// The model must be the first child, because WaterBoy.Awake takes the Animator from child
		// 0; WaterBoySense is made later and lands at index 1.
		GameObject model = Make("WaterBoyModel", waterBoy);
		model.AddComponent<Animator>();
		GameObject spine = Make("Spine", Make("Armature", model));
		Make("Head", spine);
		// The Water trigger sits on layer 4 under Armature, Spine and Hand.
		Trigger(Make("Water", Make("Hand", spine), 4));
		Trigger(Make("WaterBoySense", waterBoy)).gameObject.AddComponent<WaterBoyCollider>();
		waterBoy.AddComponent<WaterBoy>();
		level.waterBoy = Prefab(waterBoy);

		GameObject photographer = Make("Photographer", null, 0, "photographer");
		GameObject body = Make("Body", photographer);
		Trigger(Make("FlashTrigger", photographer, 28));
		GameObject photoTrigger = Make("PhotoTrigger", photographer, 27);
		Trigger(photoTrigger);
		// The Photographer script sits on the PhotoTrigger, with body pointing at its sibling
		// Body.
		photoTrigger.AddComponent<Photographer>().body = body.transform;
		level.photographer = Prefab(photographer);

		GameObject rival = Make("Rival", null, 14, "npc");
		rival.AddComponent<Rigidbody>();
		rival.AddComponent<CapsuleCollider>();
		rival.AddComponent<AudioSource>();
		Trigger(Make("RivalSense", rival)).gameObject.AddComponent<NPCCollider>();
		rival.AddComponent<NPC>();
		level.npc = Prefab(rival);

		GameObject coins = Make("Coins");
		// Three coins at z 0, 3 and 6, half a unit up.
		for(int i = 0; i < 3; i++) Trigger(Make("Coin", coins, 10)).transform.localPosition = new Vector3(0, 0.5f, 3 * i);
		level.coins = Prefab(coins);
		level.levelUp = Pickup("LevelUp", "levelUp", 20);
		level.specialItems = new[] { Pickup("Mushroom", "mushroom", 21).gameObject, Pickup("DoubleCoins", "doubleCoins", 22).gameObject, Pickup("ExtraLife", "life", 23).gameObject };
	}
}

static class HostExtensions
{
	/// <summary>
	/// An object counts as in the scene only while Engine.objects holds it.
	/// </summary>
	public static bool inScene(this GameObject go) { return Engine.objects.Contains(go); }
	/// <summary>
	/// A list of the current children in index order.
	/// </summary>
	public static List<Transform> Children(this Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToList(); }
}
