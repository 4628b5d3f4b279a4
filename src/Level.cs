/*
 * Builds an endless track ahead of the player in 30-unit segments along z and fills each one with
 * scenery, obstacles, NPCs, animals, coins, pickups and level-up markers. Start picks a theme from
 * the chosen character and lays five segments. After that, each NewLevel call appends one more
 * segment whose start is totalDistance - 30. Many spawners first take an inactive Transform with a
 * matching tag out of levelGarbage, the pool that AddToGarbage fills, and call Instantiate only
 * when none is found. The spawners write per-segment state such as trackStyle, obstacleCount and
 * coinsAvailable, and later steps of the same NewLevel call read it, so the order of calls there
 * matters.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour
{
	/// <summary>
	/// Single instance, set in Awake; NewLevel increments level through it.
	/// </summary>
	public static Level manager;
	
	/// <summary>
	/// Far end z of the newest segment. NewLevel adds 30 first, so that segment spans totalDistance
	/// - 30 to totalDistance; after Start's five calls it is 150 and the last segment starts at
	/// 120.
	/// </summary>
	private int totalDistance;
	public int level;			
	public int levelTheme;
	/// <summary>
	/// Loaded from the "life" P31Prefs key. NewLife spawns a life pickup only while this is 0 and
	/// then increments it, so starting from 0 at most one appears.
	/// </summary>
	private int lifeCount;

	public GameObject snow;
	/// <summary>
	/// 1 while the tutorial is on, which skips NPCs, obstacles and photographers and forces every
	/// track to style 0.
	/// </summary>
	public int tutorial;
	/// <summary>
	/// Inactive objects kept for reuse; spawners look entries up by tag and remove the one they
	/// reactivate.
	/// </summary>
	public List<Transform> levelGarbage = new List<Transform>();
	
	#region level
	/// <summary>
	/// Animals appear with odds of 1 in animalChance; each level-up lowers it from 5, but never
	/// below 2.
	/// </summary>
	int animalChance = 5;
	public Transform levelUp;
	Transform newLevelUp;
	/// <summary>
	/// Timer seconds needed for the next level-up; it doubles each time: 35, 70, 140.
	/// </summary>
	int levelUpCount = 35;
	/// <summary>
	/// Level at which the mushroom and double-coin counters are next reset; see NewLevelUp.
	/// </summary>
	int specialsCount;
	#endregion
	
	#region track
	public Material[] altSkybox = new Material[2];
	public Color[] nightColor = new Color[2];
	public Material[] terrainMaterial = new Material[2];
	public Transform[] trackLayout = new Transform[6];
	Transform newTrack;
	int trackStyle;
	string trackTag;
	/// <summary>
	/// Style that the next NewTrack call will build; starts at 0.
	/// </summary>
	int nextTrack;
	public Transform levelDestroyer;
	#endregion
	
	#region deco
	public Transform[] wall = new Transform[2];
	Transform newWall;
	public Transform[] outsideTrees = new Transform[1];
	Transform newOutsideTree;
	public Transform[] tree = new Transform[2];
	Transform newtree;
	public Transform[] bush = new Transform[2];
	Transform newBush;
	float[] plantRotations = {0f, 90f, 180f};
	public Transform[] decoLayout = new Transform[3];
	Transform newDeco;
	#endregion

	#region obstacles
	public Transform[] obstacle = new Transform[2];
	Transform newObstacle;
	int randomObstacle;
	int lastObstacle;
	/// <summary>
	/// Z offsets from the segment start at which an obstacle can sit.
	/// </summary>
	float[] obstacleZ = {-9.25f, 0f, 9.25f};
	int obstacleCount;
	int wallCount;
	/// <summary>
	/// Once level is above 0, NewObstacles retries its lanes while the segment holds fewer
	/// obstacles than this.
	/// </summary>
	int minimumObQuantity = 1;
	#endregion
	
	#region animals
	public Transform[] animal = new Transform[4];
	float[] animalPosition = {-4f, 4f};
	float[] animalRotation = {90f, -90f};
	#endregion
	
	#region water_boy
	public Transform waterBoy;
	Transform newWaterboy;
	float[] waterPosition = {-3.5f, 3.5f};
	bool canSpawnWater = true;
	#endregion	
	
	#region photographer
	public Transform photographer;
	float[] photoPosition = {-4.75f,4.75f};
	float[] photoTriggerPosition = {3f, -3f};
	float[] photoRotation = {155f, 195f};
	#endregion
	
	#region npc
	public Transform npc;
	Transform newNPC;
	float[] npcPosition = {0f, 2f, -2f};
	int lastNPCposition;
	int randomNPCposition;
	/// <summary>
	/// NPCs spawn at totalDistance - 44, which is 14 units behind the current segment start.
	/// </summary>
	float NPCz = 44f;
	/// <summary>
	/// NewNPC spawns only when a 0-4 roll exceeds this: 3 in 5 while it is 1, and 4 in 5 once level
	/// passes 1 and it becomes 0.
	/// </summary>
	int levelMinimum = 1;
	#endregion	
	
	#region coins	
	public Transform coins;
	float[] coinPosition = {-2f,0f,2f};
	int randomCoinPosition;
	/// <summary>
	/// Whether the current segment got coins; NewSpecial reads it.
	/// </summary>
	bool coinsAvailable;
	#endregion
	
	#region special
	bool showSpecial;
    public GameObject[] specialItems = new GameObject[3];
	int mushroomCount;
	int doubleCoinsCount;
	/// <summary>
	/// Starts at -1 so that the first special roll can be either 0 or 1.
	/// </summary>
	int lastSpecial = -1;
	int randomLifeChance;
	/// <summary>
	/// totalDistance that must be reached before NewSpecial may try again.
	/// </summary>
	int lastSpecialDistance;
	bool canSpawnSpecial;
	int randomSpecial;
	#endregion
	
	void Awake()
	{	
		// PlayerPrefs.GetInt returns 0 for a missing key, so the tutorial is on until
		// "newTutorial" is stored as non-zero.
		if(PlayerPrefs.GetInt("newTutorial") == 0)
		{
			tutorial = 1;
		}
		
		manager = GetComponent<Level>();
		lifeCount = P31Prefs.getInt("life");
	}

	void Start ()
	{
		// The theme indexes the per-theme arrays (terrainMaterial, wall, tree, bush, outsideTrees,
		// animal); characters not listed get theme 0.
		if(Game.chosenChar == 1 || Game.chosenChar == 18 || Game.chosenChar == 23)
		{
			levelTheme = 3;
			snow.SetActive(true);
		}		
		else if(Game.chosenChar == 24 || Game.chosenChar == 21 || Game.chosenChar == 13 || Game.chosenChar == 5)
		{
			levelTheme = 2;
		}
		else if(Game.chosenChar == 31 || Game.chosenChar == 25 || Game.chosenChar == 7 || Game.chosenChar == 19 || Game.chosenChar == 12)
		{
			levelTheme = 1;
		}
		else if(Game.chosenChar == 11 || Game.chosenChar == 4)
		{
			levelTheme = 4;
		}
		else if(Game.chosenChar == 33 || Game.chosenChar == 32 || Game.chosenChar == 16 || Game.chosenChar == 17)
		{
			levelTheme = 5;
		}
		else
		{
			levelTheme = 0;
		}

		// Five segments cover z 0 to 150 before play begins.
		NewLevel();
		NewLevel();
		NewLevel();
		NewLevel();
		NewLevel();
	}

	public void NewLevel ()
	{
		// Advances first, so every spawner below places objects relative to the new segment start.
		totalDistance += 30;
		
		NewTrack();
		if(tutorial == 0)
		{
			NewNPC();
		}
		if(tutorial == 0)
		{
			NewObstacles();
		}
		NewCoins();
		
		// Level-ups and specials happen only once the run has started.
		if(Game.manager.started)
		{
			if(Timer.secondsCount >= levelUpCount)
			{
				NewLevelUp();
				manager.level ++;
				levelUpCount += levelUpCount;
				if(animalChance > 2)
				{
					animalChance--;
				}
			}

			// NewSpecial reads the obstacleCount and coinsAvailable that this call's spawners
			// left, so it has to run before the reset below.
			NewSpecial();
		}
		
		// Reset so that the next segment counts only its own obstacles.
		obstacleCount = 0;
	}
	
	/// <summary>
	/// Deactivates an object and adds it to the pool, so a later spawner looking for its tag can
	/// reuse it instead of instantiating a new one.
	/// </summary>
	public void AddToGarbage(Transform garbageItem)
	{
		garbageItem.gameObject.SetActive(false);
		levelGarbage.Add(garbageItem);
	}
	
	void NewLevelUp()
	{
		bool itemSet = false;
		
		if(levelGarbage.Count > 0)
		{
			for(int i = 0; i < levelGarbage.Count; i++)
			{
				if(levelGarbage[i].tag == "levelUp")
				{
					levelGarbage[i].gameObject.SetActive(true);
					// The marker sits at the new segment's start. A pooled marker keeps its old
					// rotation; a new one is turned 180 degrees.
					levelGarbage[i].position = new Vector3(0, 0, totalDistance - 30);
					levelGarbage.Remove(levelGarbage[i]);
					itemSet = true;
					break;
				}
			}
		}
		if(!itemSet)
			newLevelUp = Instantiate(levelUp, new Vector3(0,0, totalDistance - 30), Quaternion.Euler(0, 180, 0)) as Transform;
		
		canSpawnSpecial = true;
		
		// This runs before level is incremented. With specialsCount starting at 0, the first
		// level-up (level 0) resets the counters and sets it to 2, the second (level 1) does
		// nothing, and the third (level 2) resets them and sets it to 4. So one mushroom and one
		// double-coins become available again every second level-up.
		if(level >= specialsCount)
		{
			mushroomCount = 0;
			doubleCoinsCount = 0;
			specialsCount = level + 2;
		}
	}
	
	void NewTrack()
	{
		bool itemSet = false;
		// Builds the style that was chosen at the end of the previous call.
		trackStyle = nextTrack;
		
		// Style 0 also gets a photographer chance and an animal chance; style 4 gets only an
		// animal chance.
		if(trackStyle == 0)
		{
			trackTag = "trackA";
			if(tutorial == 0)
			{
				NewPhotographer();
			}
			NewAnimal();
		}
		
		if(trackStyle == 1)
		{
			trackTag = "trackF";
		}
		
		else if(trackStyle == 2)
		{
			trackTag = "trackB";
		}
			
		else if(trackStyle == 3)
		{
			trackTag = "trackC";
		}
		
		else if(trackStyle == 4)
		{
			trackTag = "trackE";
			NewAnimal();
		}
		
		if(levelGarbage.Count > 0)
		{
			for(int i = 0; i < levelGarbage.Count; i++)
			{
				if(levelGarbage[i].tag == trackTag)
				{
					levelGarbage[i].gameObject.SetActive(true);
					levelGarbage[i].position = new Vector3(0, 0, totalDistance - 30);
					levelGarbage.Remove(levelGarbage[i]);
					itemSet = true;
					break;
				}
			}
		}
		// The walls, trees, decoration and destroyer are parented to the new track, so a pooled
		// track brings them back with it and they are created only here. Style 1 gets the
		// destroyer only.
		if(!itemSet)
		{
			newTrack = Instantiate(trackLayout[trackStyle], new Vector3(0, 0, totalDistance - 30), Quaternion.identity) as Transform;
			newTrack.renderer.material = terrainMaterial[levelTheme];
			NewDestroyer();
			if(trackStyle != 1)
			{
				NewTrees();		
				NewWalls();
				NewDecoration();
			}
		}

		// Re-rolls until the next style differs from this one and the pair is not 2 then 3 or 3
		// then 2. For example, after style 2 only style 0, 1 or 4 and up can follow.
		while (nextTrack == trackStyle || (trackStyle > 1 && trackStyle < 4 && nextTrack > 1 && nextTrack < 4))
		{
			nextTrack = Random.Range(0, trackLayout.Length);
		}
	
		// The tutorial overrides the roll with style 0.
		if(tutorial == 1)
		{
			nextTrack = 0;
		}
		// Water boys and life pickups come only through NewWater, which is skipped when the next
		// style is 2 or 3.
		if(nextTrack != 2 && nextTrack != 3)
		{
			NewWater();
		}
	}
	
	void NewDestroyer()
	{
		Transform destroyer = Instantiate(levelDestroyer) as Transform;
		destroyer.parent = newTrack;
		// Placed 30 units along the track from its origin, which is totalDistance, the far end of
		// the segment.
		destroyer.localPosition = new Vector3(0, 0, 30);
	}
	
	void NewWalls()
	{
		newWall = Instantiate(wall[levelTheme]) as Transform;
		newWall.parent = newTrack;
		newWall.localPosition = Vector3.zero;
	}
	
	void NewTrees()
	{
		// Integer Random.Range excludes its max, so each side gets 1 or 2 trees.
		int treeQuantity = Random.Range(1,3);
	
		// Themes 1 and 2 get no outside trees.
		if(levelTheme != 2 && levelTheme != 1)
		{
			newOutsideTree = Instantiate(outsideTrees[levelTheme]) as Transform;
			newOutsideTree.parent = newTrack;
			newOutsideTree.localPosition = Vector3.zero;
		}
				
		for(int i = 0; i < treeQuantity; i++)
		{
			newtree = Instantiate(tree[levelTheme]) as Transform;
			newtree.parent = newTrack;
			newtree.localPosition = new Vector3(Random.Range(-6, -16), 0, Random.Range(-12, 12));
			// The z scale copies the prefab's own x scale, which is read before this assignment.
			newtree.localScale = new Vector3(Random.Range(0.75f, 1), Random.Range(0.75f, 1.25f), newtree.localScale.x);
			newtree.localRotation = Quaternion.Euler(0, plantRotations[Random.Range(0,3)] , 0);
		}
		
		for(int i = 0; i < treeQuantity; i++)
		{
			newtree = Instantiate(tree[levelTheme]) as Transform;
			newtree.parent = newTrack;
			newtree.localPosition = new Vector3(Random.Range(6, 16), 0, Random.Range(-12, 12));
			newtree.localScale = new Vector3(Random.Range(0.75f, 1), Random.Range(0.75f, 1.25f), newtree.localScale.x);
			newtree.localRotation = Quaternion.Euler(0, plantRotations[Random.Range(0,3)] , 0);
		}

		// Places 0 to 2 bushes, each on a randomly chosen side.
		int bushQuantity = Random.Range(0,3);
		for(int i = 0; i < bushQuantity; i++)
		{
			float[] xPosition = {Random.Range(-6, -12), Random.Range(6, 12)};
			newBush = Instantiate(bush[levelTheme]) as Transform;
			newBush.parent = newTrack;
			newBush.localPosition = new Vector3(xPosition[Random.Range(0,2)], 0, Random.Range(-8, 8));
			float scale = Random.Range(0.5f, 1f);
			// X and z share one drawn value; the height is drawn separately.
			newBush.localScale = new Vector3(scale, Random.Range(0.5f, 1f), scale);
		}
	}
	
	void NewDecoration()
	{
		newDeco = Instantiate(decoLayout[Random.Range(0, decoLayout.Length)]) as Transform;
		newDeco.parent = newTrack;
		newDeco.localPosition = Vector3.zero;
	}
	
	void NewObstacles()
	{
		// Lanes by style: styles 0 and 1 get x -2, 0 and 2; style 2 gets 0 and -2; style 3 gets
		// only 2; other styles get none.
		if(trackStyle < 3)
		{
			PutObstacle(0);
			PutObstacle(-2);
			// From level 1 on, a lane set is tried once more if the segment still holds fewer than
			// minimumObQuantity obstacles. obstacleCount adds up across all of this segment's
			// PutObstacle calls.
			if(level > 0 && obstacleCount < minimumObQuantity)
			{
				PutObstacle(0);
				PutObstacle(-2);
			}
		}
		
		if(trackStyle < 2 || trackStyle == 3)
		{
			PutObstacle(2);
			if(level > 0 && obstacleCount < minimumObQuantity)
			{
				PutObstacle(2);
			}
		}	
		
		// Allows a wall (type 1) again in the next segment.
		wallCount = 0;
	}
	
	void PutObstacle(int xPosition)
	{
		// The bound is drawn again at each check, so the loop stops at the first draw that is not
		// above i. No obstacle is placed if the first draw is 0, and never more than two, because
		// a draw of 3 is impossible.
		for(int i = 0; i < Random.Range(0,3); i++)
		{
			bool itemSet = false;
			
			// Type 1 (a wall) is possible only past level 2, on styles 0 and 1, off the centre
			// lane, and while this segment has no wall yet; otherwise type 0 is used.
			if(level > 2 && wallCount == 0 && trackStyle < 2 && xPosition != 0)
			{
				randomObstacle = Random.Range(0, 2);
			}
			else
			{
				randomObstacle = 0;
			}
			if(randomObstacle == 1)
			{
				wallCount++;
			}
			
			lastObstacle = randomObstacle;
			
			if(levelGarbage.Count > 0)
			{
				for(int j = 0; j < levelGarbage.Count; j++)
				{
					// Pooled obstacles carry the tag "obstacle0" or "obstacle1", matching their
					// type.
					if(levelGarbage[j].tag == "obstacle" + randomObstacle)
					{
						newObstacle = levelGarbage[j];
						newObstacle.gameObject.SetActive(true);
						levelGarbage.Remove(newObstacle);						
						obstacleCount ++;
						itemSet = true;
						break;
					}
				}
			}
			if(!itemSet)
			{
				newObstacle = Instantiate(obstacle[randomObstacle]) as Transform;
				obstacleCount ++;
			}
			
			// Pooled and new obstacles are both positioned here, and each keeps whatever rotation
			// it already had.
			newObstacle.localPosition = new Vector3(xPosition, 0, (totalDistance - 30 + obstacleZ[Random.Range(0,3)]));
		}
	}
	
	void NewAnimal()
	{
		bool itemSet = false;

		int randomAnimal = Random.Range(0,animalChance);
		// Requires the run to have started; the odds are 1 in animalChance.
		if(randomAnimal == 0 && Game.manager.started)
		{
			int randomLado = Random.Range(0,2);

			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "animal")
					{
						levelGarbage[i].gameObject.SetActive(true);
						// Placed mid-segment at totalDistance - 15. Side 0 puts it at x -4 facing
						// 90 degrees; side 1 puts it at x 4 facing -90 degrees.
						levelGarbage[i].position = new Vector3(animalPosition[randomLado],1, totalDistance - 15);
						levelGarbage[i].rotation = Quaternion.Euler(0, animalRotation[randomLado], 0);
						levelGarbage.Remove(levelGarbage[i]);
						itemSet = true;
						break;
					}
				}
			}
			if(!itemSet)
			{
				Transform newAnimal = Instantiate(animal[levelTheme]) as Transform;
				newAnimal.position = new Vector3(animalPosition[randomLado],1, totalDistance - 15);
				newAnimal.rotation = Quaternion.Euler(0, animalRotation[randomLado], 0);
			}
		}
	}
	
	void NewWater()
	{
		if(Game.manager.started)
		{
			// Life pickups are tied to this call, so they appear only when NewWater runs.
			NewLife();
		}
		
		bool itemSet = false;
		
		// Characters 7 and 9 never get a water boy. Spawning also needs the cooldown to be clear
		// and Energy.size.y to be below 0.8.
		if(Game.chosenChar != 7 && Game.chosenChar != 9 && canSpawnWater == true && Energy.size.y < 0.8f)
		{
			int randomPlace = Random.Range(0,2);

			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "waterboy")
					{
						newWaterboy = levelGarbage[i];
						newWaterboy.gameObject.SetActive(true);
						// Placed at totalDistance - 60, the start of the previous segment.
						newWaterboy.position = new Vector3(waterPosition[randomPlace], -0.05f, totalDistance - 60);
						// Reactivates a nested child of the reused water boy found by fixed child
						// indexes, so the prefab hierarchy must keep that order.
						newWaterboy.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
						levelGarbage.Remove(newWaterboy);
						itemSet = true;
						break;
					}
				}
			}
			
			if(!itemSet)
			{
				newWaterboy = Instantiate(waterBoy, new Vector3(waterPosition[randomPlace], -0.05f, totalDistance - 60), Quaternion.identity) as Transform;
			}
			
			// Side 1 (x 3.5) keeps an x scale of 1; side 0 (x -3.5) is mirrored with -1.
			if(randomPlace == 1)
			{
				newWaterboy.localScale = new Vector3(1, newWaterboy.localScale.y, newWaterboy.localScale.z);
			}
			
			else
			{
				newWaterboy.localScale = new Vector3(-1, newWaterboy.localScale.y, newWaterboy.localScale.z);				
			}
			
			canSpawnWater = false;
			// Invoke counts scaled game time, so the 4-second cooldown does not advance while
			// timeScale is 0.
			Invoke("EnableWaterSpawn", 4);
		}
	}
	
	void EnableWaterSpawn()
	{
		canSpawnWater = true;
	}

	void NewPhotographer()
	{
		bool itemSet = false;
		
		int randomPhotographer = Random.Range(0,5);
		
		// A 0-4 roll of 0 or 1 gives a 2 in 5 chance.
		if(randomPhotographer <= 1)
		{				
			int randomLado = Random.Range(0,2);

			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "photographer")
					{
						levelGarbage[i].gameObject.SetActive(true);
						// Children are addressed by index. Child 0 is turned to 155 or 195
						// degrees, and children 1 and 2 are shifted to x 3 or -3, the opposite
						// sign of the photographer's side, so pooled and new copies must share
						// that child order.
						levelGarbage[i].position = new Vector3(photoPosition[randomLado], 0, totalDistance - 20);
						levelGarbage[i].GetChild(0).rotation = Quaternion.Euler(0, photoRotation[randomLado], 0);
						levelGarbage[i].GetChild(1).localPosition = new Vector3(photoTriggerPosition[randomLado], 2, 0);
						levelGarbage[i].GetChild(2).localPosition = new Vector3(photoTriggerPosition[randomLado], 0, -4.25f);
						levelGarbage.Remove(levelGarbage[i]);
						itemSet = true;
						break;
					}
				}
			}
			if(!itemSet)
			{
				Transform newPhotographer = Instantiate(photographer) as Transform;
				newPhotographer.position = new Vector3(photoPosition[randomLado], 0, totalDistance - 20);
				newPhotographer.GetChild(0).rotation = Quaternion.Euler(0, photoRotation[randomLado], 0);
				newPhotographer.GetChild(1).localPosition = new Vector3(photoTriggerPosition[randomLado], 2, 0);
				newPhotographer.GetChild(2).localPosition = new Vector3(photoTriggerPosition[randomLado], 0, -4.25f);
			}
		}
	}

	void NewNPC()
	{
		if(level > 1)
		{
			levelMinimum = 0;
		}

		bool itemSet = false;
		
		int randomNPC = Random.Range(0,5);
		if(randomNPC > levelMinimum)
		{
			// The NPC never reuses the previous position index. npcPosition is {0, 2, -2}; style 2
			// has no x 2 lane and style 3 no x -2.
			while(randomNPCposition == lastNPCposition)
			{
				randomNPCposition = Random.Range(0,3);
			}
		
			while(trackStyle == 2 && npcPosition[randomNPCposition] == 2)
			{
				randomNPCposition = Random.Range(0,3);
			}
			
			while(trackStyle == 3 && npcPosition[randomNPCposition] == -2)
			{
				randomNPCposition = Random.Range(0,3);
			}
			
			// Before the run starts, the centre lane (index 0, x 0) is ruled out;
			// Random.Range(1,3) returns 1 or 2.
			if(Game.manager.started == false)
			{			
				while(randomNPCposition == 0)
				{
					randomNPCposition = Random.Range(1,3);
				}
			}

			// Remembered so that the next NPC starts from a different lane.
			lastNPCposition = randomNPCposition;

			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "npc")
					{
						levelGarbage[i].position = new Vector3(npcPosition[randomNPCposition], 0.8f, totalDistance - NPCz);
						levelGarbage[i].gameObject.SetActive(true);
						// Reused NPCs get their NPC component enabled again.
						levelGarbage[i].GetComponent<NPC>().enabled = true;
						levelGarbage.Remove(levelGarbage[i]);
						itemSet = true;
						break;
					}
				}
			}
			
			if(!itemSet)
			{
				newNPC = Instantiate(npc, new Vector3 (npcPosition[randomNPCposition], 0.8f, totalDistance - NPCz), Quaternion.identity) as Transform;
			}
		}
	}
	
	void NewCoins()
	{
		// Coins appear on 3 in 4 segments. They are always instantiated and never taken from the
		// pool.
		int coinRandom = Random.Range(0,4);
		if(coinRandom != 0)
		{
			Transform newCoins = Instantiate(coins) as Transform;

			randomCoinPosition = Random.Range(0,coinPosition.Length);
		
			// Same lane exclusions as for NPCs: no x 2 on style 2 and no x -2 on style 3.
			while(trackStyle == 2 && coinPosition[randomCoinPosition] == 2)
			{
				randomCoinPosition = Random.Range(0,coinPosition.Length);
			}
			
			while(trackStyle == 3 && coinPosition[randomCoinPosition] == -2)
			{
				randomCoinPosition = Random.Range(0,coinPosition.Length);
			}
		
			newCoins.position = new Vector3(coinPosition[randomCoinPosition], 0, totalDistance - 30);
			coinsAvailable = true;
		}
		else
		{
			coinsAvailable = false;
		}
	}
		
	void NewMushroom()
	{
		// At most one mushroom until NewLevelUp resets mushroomCount, and none while
		// Special.activated is set.
		if(!Special.activated && mushroomCount == 0)
		{
			bool itemSet = false;
			
			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "mushroom")
					{
						levelGarbage[i].gameObject.SetActive(true);
						// Z is totalDistance - 40, 10 units behind the current segment start.
						levelGarbage[i].position = new Vector3(0, 0, totalDistance - 40);
						levelGarbage.Remove(levelGarbage[i]);
						itemSet = true;
						break;
					}
				}
			}
			if(!itemSet && mushroomCount == 0)
			{
				Instantiate(specialItems[0], new Vector3(0, 0, totalDistance - 40), Quaternion.identity);
			}
			mushroomCount++;
		}
	}
	
	void NewDoubleCoins()
	{
		// Same rules as NewMushroom, using doubleCoinsCount and specialItems[1].
		if(!Special.activated && doubleCoinsCount == 0)
		{
			bool itemSet = false;
			
			if(levelGarbage.Count > 0)
			{
				for(int i = 0; i < levelGarbage.Count; i++)
				{
					if(levelGarbage[i].tag == "doubleCoins")
					{
						levelGarbage[i].gameObject.SetActive(true);
						levelGarbage[i].position = new Vector3(0, 0, totalDistance - 40);
						levelGarbage.Remove(levelGarbage[i]);
						itemSet = true;
						break;
					}
				}
			}
			if(!itemSet && doubleCoinsCount == 0)
			{
				Instantiate(specialItems[1], new Vector3(0, 0, totalDistance - 40), Quaternion.identity);
			}
			doubleCoinsCount++;
		}
	}

	void NewLife()
	{
		// Runs only while lifeCount is 0 and Life.balance is under 2.
		if(lifeCount == 0 && Life.balance < 2)
		{
			// The odds are 1 in 5 when AdHandler reports a video as available, otherwise 1 in 2.
			if(AdHandler.isVideoAvailable())
			{
				randomLifeChance = Random.Range(0,5);
			}
			else
			{
				randomLifeChance = Random.Range(0,2);
			}
			
			if(randomLifeChance == 0)
			{
				bool itemSet = false;
				
				if(levelGarbage.Count > 0)
				{
					for(int i = 0; i < levelGarbage.Count; i++)
					{
						if(levelGarbage[i].tag == "life")
						{
							levelGarbage[i].gameObject.SetActive(true);
							levelGarbage[i].position = new Vector3(0, 0, totalDistance - 30);
							levelGarbage.Remove(levelGarbage[i]);
							itemSet = true;
							break;
						}
					}
				}
				if(!itemSet)
				{
					Instantiate(specialItems[2], new Vector3(0, 0, totalDistance - 30), Quaternion.identity);
				}
				lifeCount++;
			}
		}
	}
	
	void NewSpecial()
	{
		// Allowed once totalDistance has reached lastSpecialDistance.
		if(totalDistance >= lastSpecialDistance)
		{
			canSpawnSpecial = true;
		}
		else
		{
			canSpawnSpecial = false;
		}
		
		// Also needs more than 15 timer seconds.
		if(canSpawnSpecial && Timer.secondsCount > 15)
		{
			// When both conditions hold, the pick must differ from lastSpecial; since it is always
			// 0 or 1, picks alternate after the first. Pick 0 prefers double coins and pick 1
			// prefers a mushroom, each falling back to the other once its own has already spawned.
			if(obstacleCount > 3 && coinsAvailable == true)
			{
				randomSpecial = Random.Range(0,2);
				while(randomSpecial == lastSpecial)
				{
					randomSpecial = Random.Range(0,2);
				}				
				lastSpecial = randomSpecial;
				
				if(randomSpecial == 0)
				{
					if(doubleCoinsCount == 0)
					{
						NewDoubleCoins();
					}
					else
					{
						NewMushroom();
					}
				}
				
				else
				{
					if(mushroomCount == 0)
					{
						NewMushroom();
					}
					else
					{
						NewDoubleCoins();
					}
				}
			}
			else if(obstacleCount > 3)
			{
				NewMushroom();					
			}
			else if(coinsAvailable == true)
			{
				NewDoubleCoins();
			}		
			// Set on every attempt, even when nothing spawned. For example, an attempt at
			// totalDistance 300 means the next one waits until 390, three segments later.
			lastSpecialDistance = totalDistance + 90;
		}
	}
}
