/*
 * A manager that persists across scene loads and is driven by flags it reads from
 * obj_gameController. Each frame it picks the in-game, menu or muted mixer snapshot, and it plays
 * sound effects only when the fx flag is on. On the first controller load with ADS on, it raises
 * the flags to load ads. At Start, GetBallsArray builds the ordered prefab list and a matching
 * list of names. SpawnBalls then creates a window of balls around choosedBall. After that, Update
 * adds neighbours as ballOnScreen moves away from movedBall, until Dead clears that state.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Start takes four AudioSources by index, so the object needs at least four, not just the one this
/// attribute guarantees.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class scr_master : MonoBehaviour {

	/// <summary>
	/// Copied from scr_ADS in Awake; gameControllerLoaded raises the ad-load flags only when it is
	/// true.
	/// </summary>
	[HideInInspector]
	public bool ADS = false;

	//music
	public AudioMixerSnapshot inGame;
	public AudioMixerSnapshot inMenu;
	public AudioMixerSnapshot mutedMusic;
	//The amount of time for fading between one mix 'snap' and another 'snap'
	private float m_TransitionMenu;
	private float m_TransitionGame;
	//bpm of music
	public float bpm = 165f;
	//The time in seconds that is equal to one beat of our music.
	private float m_QuarterNote;
	//audio sources
	private AudioSource musicAudio;
	/// <summary>
	/// The effect sources take the second, third and fourth AudioSource components in component
	/// order.
	/// </summary>
	private AudioSource selectAudio;
	private AudioSource bonusAudio;
	private AudioSource deathAudio;

	//ads
	[HideInInspector]
	public bool loadBannerFirstTime;
	/// <summary>
	/// Of these ad flags, only loadBanner and loadScreenAd are written in this class; nothing here
	/// clears them.
	/// </summary>
	public bool loadBanner = false;
	public bool showBanner = false;
	public bool hideBanner = false;
	public bool loadScreenAd = false;
	public bool showScreenAd = false;
	public bool hideScreenAd = false;

	/// <summary>
	/// Incremented once per Dead call.
	/// </summary>
	public int deadCounter;


	/// <summary>
	/// Starts at -1 so the first pre-increment in GetBallsArray writes index 0; it ends as the last
	/// used index.
	/// </summary>
	private int arraySize = -1; 

	/// <summary>
	/// Staging buffer with room for 200 prefabs; GetBallsArray writes past the end if its list
	/// grows beyond that.
	/// </summary>
	[HideInInspector]
	public GameObject[] tempBallsOrder = new GameObject[200]; 

	/// <summary>
	/// Replaced in GetBallsArray by an exact-size copy; its index is the ball number used by
	/// choosedBall, ballOnScreen and movedBall.
	/// </summary>
	public GameObject[] ballsOrder = new GameObject[1]; 

	[HideInInspector]
	public float distanceBetweenBalls = 3.0f;

	/// <summary>
	/// Set by SpawnBalls and cleared by Dead; Update only adds neighbours while it is true.
	/// </summary>
	private bool createdBasicBalls = false;

	/// <summary>
	/// Starts at -1 and Dead resets it to -1; Update compares it with ballOnScreen to tell the
	/// direction of movement.
	/// </summary>
	public int movedBall = -1;

	public int ballOnScreen = -1;

	/// <summary>
	/// Latched true in Update once ballOnScreen equals choosedBall, and cleared only by Dead.
	/// </summary>
	public bool ballsAtScreenOk = false;

	private string folder;

	/// <summary>
	/// Parallel to ballsOrder; Update looks these names up with GameObject.Find to skip balls that
	/// are already in the scene.
	/// </summary>
	[HideInInspector]
	public string[] ballsOrderNames;

	[HideInInspector]
	public int lastMovedBall;

	/// <summary>
	/// The inclusive index range SpawnBalls creates, clamped to the array.
	/// </summary>
	private int iniBallSpawner;

	private int finalBallSpawner;

	/// <summary>
	/// Slot counter that spaces SpawnBalls instances along x; it is reset to 0 after each call.
	/// </summary>
	private int countBallSp = 0;

	/// <summary>
	/// How many balls on each side of choosedBall SpawnBalls creates, and how many Update checks
	/// ahead or behind.
	/// </summary>
	public int bufferBalls;

	/// <summary>
	/// Runs before Start, and needs an obj_ADS object with scr_ADS in the scene or it throws.
	/// </summary>
	void Awake(){
		//get obj_ADS to know if ADS is on
		ADS = GameObject.Find("obj_ADS").GetComponent<scr_ADS>().ADS;
	}

	// Use this for initialization
	void Start () {

		//find audio sources
		AudioSource[] audios = GetComponents<AudioSource>();
		// The music source must be the first AudioSource component.
		musicAudio = audios[0];
		selectAudio = audios[1];
		bonusAudio = audios[2];
		deathAudio = audios[3];
		// Music plays continuously; the snapshot transitions in Update decide how it is mixed.
		musicAudio.Play();

		//set m_QuarterNote as one beat
		m_QuarterNote = 60 / bpm;
		//set a limit of the time fading between menu and inGame
		m_TransitionMenu = m_QuarterNote * 0.5f;
		m_TransitionGame = m_QuarterNote * 2f;
		// Keeps this object alive across scene loads, so Start and the ball list run once per
		// instance.
		DontDestroyOnLoad(gameObject);

		//get an array of all balls prefabs
		GetBallsArray();
	}
	
	// Update is called once per frame
	void Update () {

		//if is set on, the music will start running
		if (GameObject.Find("obj_gameController").GetComponent<scr_gameController>().music) {
			//if you are in any of the game states, the music will be the one in the state 'inGame'
			if (GameObject.Find("obj_gameController").GetComponent<scr_gameController>().startingGame || GameObject.Find("obj_gameController").GetComponent<scr_gameController>().runningGame) {
				// Chosen while the controller reports startingGame or runningGame.
				inGame.TransitionTo (m_TransitionGame);
			}
			//if not, the music 'inMenu' will play
			else{
				inMenu.TransitionTo (m_TransitionMenu);
			}

		} 
		//if it's set off, the music 'mutedMusic' will play
		else {
			// The muted mix fades over three beats, about 1.09 s at 165 bpm.
			mutedMusic.TransitionTo (m_QuarterNote * 3f);
		}

		//ballsAtScreenOk = true, when ballsOnScreen = choosedBall
		if (!ballsAtScreenOk && ballOnScreen == GameObject.Find("obj_gameController").GetComponent<scr_gameController>().choosedBall) {
			// Stays true until Dead, so the top-up below only starts after the displayed ball
			// first matches the chosen one.
			ballsAtScreenOk = true;
		}


		// Nothing is added until SpawnBalls has run and the displayed ball has synced with the
		// chosen one.
		if (ballOnScreen != movedBall && createdBasicBalls && ballsAtScreenOk) {
			

			// With bufferBalls 3, ballOnScreen 5 and movedBall 4, this checks indices 5, 6 and 7,
			// skipping any past the end or already present.
			if (ballOnScreen > movedBall) {
				for (int i = 0; i < bufferBalls; i++) {
					if (ballOnScreen + i < ballsOrderNames.Length) {
						// The Find works because spawned copies are renamed to the exact prefab
						// name.
						if (GameObject.Find (ballsOrderNames [ballOnScreen + i]) == null) {
							// New balls ahead are placed at x = -9.
							GameObject copyBall = Instantiate (ballsOrder [ballOnScreen + i], new Vector3 (-9, 3.5f, 0), Quaternion.identity);
							// Instantiate names the copy with a "(Clone)" suffix; cutting at the
							// first "(" restores the prefab name used by Find.
							int index = copyBall.name.IndexOf ("(");
							copyBall.name = copyBall.name.Substring (0, index);
						}
					}
				}
			} else if (ballOnScreen < movedBall) {
				// Mirror of the branch above: it checks ballOnScreen down to ballOnScreen -
				// bufferBalls + 1, stopping at 0, and places balls at x = 9.
				for (int i = 0; i < bufferBalls; i++) {
					if (ballOnScreen - i >= 0) {
						if (GameObject.Find (ballsOrderNames [ballOnScreen - i]) == null) {
							GameObject copyBall = Instantiate (ballsOrder [ballOnScreen - i], new Vector3 (9, 3.5f, 0), Quaternion.identity);
							int index = copyBall.name.IndexOf ("(");
							copyBall.name = copyBall.name.Substring (0, index);
						}
					}
				}
			}
		}
	}

	//is called when the gameController is loaded
	public void gameControllerLoaded (GameObject objGameController){
		//get the gameController
		objGameController = GameObject.Find ("obj_gameController");
		//loadBanner and loadScreenAd will be set on true to load all the ads at the start of the game
		if (ADS && !loadBannerFirstTime) {
			// Raised only when ADS is on, and only on the first controller load because
			// loadBannerFirstTime is then set.
			loadBanner = true;
			loadScreenAd = true;
			loadBannerFirstTime = true;
		}
	}

	//play on selectAudio (it plays when you change ball)
	public void selectBallSound(){
		// The controller is looked up on every call; effects are silent when its fx flag is off.
		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().fx) {
			selectAudio.Play ();
		}
	}

	//plays when you reach a bonus
	public void bonusSound(){
		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().fx) {
			bonusAudio.Play ();
		}
	}

	//plays when you run out of time
	public void deathSound(){
		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().fx) {
			deathAudio.Play ();
		}
	}

	/// <summary>
	/// Returns the carousel to its unsynced state, so Update adds nothing until SpawnBalls runs and
	/// ballOnScreen matches choosedBall again.
	/// </summary>
	public void Dead (){
		ballsAtScreenOk = false;
		ballOnScreen = -1;
		movedBall = -1;
		createdBasicBalls = false;
		deadCounter++;
	}
		
	/// <summary>
	/// Example: choosedBall 1 and bufferBalls 3 give the range 0..4, so five balls are created at x
	/// = 5, 8, 11, 14 and 17.
	/// </summary>
	public void SpawnBalls(){
		//know which balls you have to spawn
		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().choosedBall - bufferBalls < 0) {
			// Clamps the low end so the range never starts below index 0.
			iniBallSpawner = 0;
		} else {
			iniBallSpawner = GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().choosedBall - bufferBalls;
		}

		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().choosedBall + bufferBalls > ballsOrder.Length - 1) {
			// Clamps the high end; with 56 prefabs and choosedBall 54, the range ends at 55.
			finalBallSpawner = ballsOrder.Length - 1;
		} else {
			finalBallSpawner = GameObject.Find ("obj_gameController").GetComponent<scr_gameController> ().choosedBall + bufferBalls;
		}

		//only creates the needed instances around the chosen ball
		for (int i = iniBallSpawner; i <= finalBallSpawner; i++) {			
			// The first ball is always at x = 5, whatever its index, with each later one
			// distanceBetweenBalls further along.
			GameObject copyBall = Instantiate (ballsOrder [i], new Vector3 (5 + (distanceBetweenBalls * countBallSp), 3.5f, 0), Quaternion.identity);
			int index = copyBall.name.IndexOf ("(");
			copyBall.name = copyBall.name.Substring (0, index);
			countBallSp++;
		}
		// Reset so the next call starts again at x = 5.
		countBallSp = 0;
		// Enables the neighbour top-up in Update.
		createdBasicBalls = true;
	}

	/// <summary>
	/// Loads each prefab from Resources in a fixed order using a pre-increment pattern. That order
	/// defines every ball's index.
	/// </summary>
	private void GetBallsArray(){
		//get the prefabs of all available balls and make an array of it

		folder = "colors";
		// Moves the index from -1 to 0 for the first prefab.
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBlack") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPurple") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPink") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBlue") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballCyan") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballGreen") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballLightGreen") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballYellow") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballOrange") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRed") as GameObject;

		folder = "colors";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballTwoColors") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPixel") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballColorLines") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballCatalana") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRandomCircles") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRainbow") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballAspiralColors") as GameObject;

		folder = "sports";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballSoccer") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBasket") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBolos") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballTenis") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBaseball") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballDiana") as GameObject;

		folder = "food";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballEgg") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballDonut") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballDonutChoco") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPizza") as GameObject;

		folder = "nature";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballFlower") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballFlowerTwo") as GameObject;

		folder = "astros";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballSun") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballLlunaCreixent") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballLlunaPlena") as GameObject;

		folder = "mechanics";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBomb") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballGear") as GameObject;

		folder = "animals";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballHamster") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballFatCat") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballNyanCat") as GameObject;

		folder = "signs";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPeace") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRadioactive") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBiologicalWarning") as GameObject;

		folder = "emojis";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballSmile") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballWink") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballFucker") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballEvil") as GameObject;

		folder = "adult";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ball18") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballTit") as GameObject;

		folder = "flags";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballJapan") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRasta") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballAperture") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballHL3") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballImperio") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballRebels") as GameObject;

		folder = "nerd";
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballBB8") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballPokeball") as GameObject;
		arraySize++;
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballYingYang") as GameObject;

		folder = "final";
		arraySize++;
		// The last entry leaves arraySize at 55, making 56 prefabs in all.
		tempBallsOrder [arraySize] = Resources.Load ("Prefabs/balls/" + folder + "/obj_ballquestionMark") as GameObject;


		//convierte el array en un array del tamaño exacto para que no exista ningún null
		ballsOrder = new GameObject[arraySize + 1];
		// Copies indices 0..arraySize, so ballsOrder holds no trailing empty slots from the
		// 200-slot buffer.
		for (int i = 0; i < (arraySize + 1); i++) {
			ballsOrder [i] = tempBallsOrder [i];
		}

		//get the names of all the balls and save them in an array
		ballsOrderNames = new string[ballsOrder.Length];

		for (int nameArray = 0; nameArray < ballsOrderNames.Length; nameArray++) {
			// Reads .name on every entry, so every path above must resolve to a GameObject prefab.
			ballsOrderNames [nameArray] = ballsOrder [nameArray].name;
		}
	}

}
