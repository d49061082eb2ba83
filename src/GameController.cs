using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events; 
using UnityEngine.EventSystems;
using iTSMobileOffers;
/// <summary>
/// Drives one level: car and light setup, the level timer, pause and resume, the game-over dialog
/// and moving between scenes.
/// </summary>
public class GameController : MonoBehaviour, IPointerDownHandler {
	
	public delegate void DisableGuiEvent();
	public DisableGuiEvent disableguiEvent;
	public  EventTrigger.TriggerEvent onPointerDown;
	public GameObject PauseButton;       //Pause button in the game
	public GameObject PauseDialoge;      //Pause Dialog panel
	public GameObject GameControls;      //GameController panel which have directional buttons
	public GameObject TimeGameOver;      //Time text box in GameOver dialoge Box
	public GameObject ScoreGameOver;     //ScoreGameOver textbox to display score for Gameover dialog box
	public GameObject GameOverDialoge;   //Gameover dilaog box
	public GameObject GameOverImage;      //Image will be Replace in case gameover due to failing the mission
	public static bool IsGamePaused;      //Property to check if game is paused
	public GameObject Nextbutton ;       //Next Button object
	public static bool IsGameOver;		//Property to to check Gameover
	public Sprite GameOver;             //Image to replace in case of failed mission
	                               
	private Button pausebutton;  	//button to play and pause
	//reference to base timer class  
	
	private Timer timer;
	/// <summary>
	/// Read as TimerPerlevel[Application.loadedLevel - 2], so entry 0 belongs to scene 2.
	/// </summary>
	public static int[] TimerPerlevel;  		//Property to set time duration per level
	public static int[] TotalMilageperlevel;	//Property for Milage per level
	private AudioSource audiosource;	//Audiosource for Main Sound of game
	private AudioClip win;				//Sound on Gmae complete
	private AudioClip buttonclick;
	public  Text text;				//Text For ralendom Task
	public Button RaceButton;
	private Rotation rotation;			//Object for script rotation
	public GameObject[] Cars;			//Array to all Gameobject
	private Light[] lights; 			//Array to all lights
	private bool toggle;				//Property for toggle
	private GameObject environmentlight;	//Object for normal scene Lights
	public Button Lights;                //instantiate the Lights button for touch mode play
	                           
	public void OnPointerDown(PointerEventData eventData)
	{
		
	}

	void Awake()
	{
		
		// Runs in Awake so the chosen car is already active when other scripts look it up by name
		// in Start, since GameObject.Find only returns active objects.
		ActiveSelectedCar ();
		
		transform.GetComponent<SmoothFollow>().SetTarget(GameObject.Find("Pivot").transform);
	}
	// Use this for initialization
	void Start () {
		environmentlight = GameObject.Find ("Lights");
		// The button sounds play through GetComponent<AudioSource>(), which needs an AudioSource
		// on this object.
		audiosource = transform.gameObject.AddComponent<AudioSource>();
		audiosource.rolloffMode = AudioRolloffMode.Linear;
		win = Resources.Load("Sounds/win", typeof(AudioClip)) as AudioClip;
		buttonclick = Resources.Load ("Sounds/ButtonClick", typeof(AudioClip)) as AudioClip;
		// These flags are static and keep their value across scene loads, so each level has to
		// clear them.
		IsGameOver = false;
		IsGamePaused = false; 
		pausebutton = PauseButton.GetComponent<Button>();
		timer = new GameObject("Timer").AddComponent<Timer>();
		rotation = (Rotation)FindObjectOfType(typeof(Rotation));
		
		// Ten entries cover scenes 2 to 11; scene 2 gets 60 seconds and scene 11 gets 160.
		TimerPerlevel = new int[]{60,80,100,130,140,170,160,160,160,160};
		TotalMilageperlevel = new int[] { 4, 7, 10, 13, 15 };
		Lights.onClick.AddListener (() => {
			OnandOffLights();
		});

		// Scene 3 uses index 1, which gives 80 seconds. Any scene outside 2 to 11 indexes outside
		// the array.
		createTimer(TimerPerlevel[Application.loadedLevel - 2]);

		if (Application.platform == RuntimePlatform.Android)
		{
			AdsTest.ShowLeadboltAudioAD();
		}


	}
	
	/// <summary>
	/// Only the car whose name equals the stored "Carname" stays active. If no car matches, lights
	/// stays unset.
	/// </summary>
	void ActiveSelectedCar ()
	{
		
		foreach (GameObject car in Cars)
		{
			if (car.name == PlayerPrefs.GetString("Carname"))
			{
				car.SetActive(true);
				lights = car.GetComponentsInChildren<Light>();
				
			}
			else
			{
				car.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Car lights and the scene's "Lights" object are always in opposite states. Each call swaps
	/// them.
	/// </summary>
	public void OnandOffLights()
	{
		if (!toggle) {
			foreach(Light l in lights)
			{
				l.enabled = true;
			}
			environmentlight.SetActive(false);
			toggle = true;
		}else
		{
			foreach(Light l in lights)
			{
				l.enabled = false;
			}
			environmentlight.SetActive(true);
			toggle = false;

		}

	}
	
	
	/// <summary>
    /// Function for pausing the Game
    /// </summary>
    public void PauseGame()
    {
		// Pausing is ignored once the game is over.
		if (!IsGameOver) {


			AdsTest.ShowChatboost();
			GetComponent<AudioSource>().PlayOneShot (buttonclick);
			pausebutton.interactable = false;
			PauseDialoge.SetActive (true);
			GameControls.SetActive (false);
			IsGamePaused = true;
			rotation.Pause (true);		
			// Time.timeScale persists across scene loads, so every method that leaves or resumes
			// the level sets it back to 1.
			Time.timeScale = 0; 		
		}
    }
    public void ResumeGame()
    {
		GetComponent<AudioSource>().PlayOneShot (buttonclick);
		pausebutton.interactable = true;
		Time.timeScale = 1;
		Disappear();    
    }
    /// <summary>
    /// Function to disable the GUI after the play
    /// </summary>
    private void Disappear()
    {
       
        PauseDialoge.SetActive(false);
        GameControls.SetActive(true);
        rotation.Pause(false);
        IsGamePaused = false;
    }
    /// <summary>
    /// Function to restart the game
    /// </summary>
    public void RestartGame()
    {
		if (Application.platform == RuntimePlatform.Android)
		{
			AdsTest.ShowLeadboltIntertestial();
		}
		GetComponent<AudioSource>().PlayOneShot (buttonclick);
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Function to move to next level of the Game
    /// </summary>
    public void NextButton()
    {
		GetComponent<AudioSource>().PlayOneShot (buttonclick);
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    /// <summary>
    /// Function to move to Mainmenu of the game
    /// </summary>
    public void MainMenuButton()
    {
		GetComponent<AudioSource>().PlayOneShot (buttonclick);
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    Timer createTimer(int time)
    {
        timer.SetTimeDuration(time);
        timer.Start();
        return timer;
    }
    /// <summary>
    /// This function based on the MessageID sent by the player script,executes differently based upon the value it gets
    /// </summary>
    /// <param name="messageID"></param>
    public void GameOverMessage(int messageID)
    {
        // 1 means the mission is complete and 2 means it failed. Any other value only loads an ad.
        if (messageID == 1)       // Message to display Gameover dialog box of mission comeplete
        {
			IsGameOver = true;
            timer.pause();
			// Invoking the delegate throws when nothing is subscribed. GameManager subscribes in
			// its Start.
			disableguiEvent();
            Createdialoge(null);
            GameControls.SetActive(false);
			// Finding the car by name only works while it is active.
			GameObject.Find(PlayerPrefs.GetString("Carname")).GetComponent<CarControllerV2>().Reset();
			rotation.Pause(true);
        }

		if (messageID == 2) // Message to display Gameoveer dialog box for failed mission
		{
			IsGameOver = true;
			timer.pause();
			disableguiEvent();
			Createdialoge(GameOver);
			GameControls.SetActive(false);
			GameObject.Find(PlayerPrefs.GetString("Carname")).GetComponent<CarControllerV2>().Reset();
			rotation.Pause(true);
			// After a failure the camera stops following the car.
			Destroy(transform.GetComponent<SmoothFollow>());
		}



		if (Application.platform == RuntimePlatform.Android) {
			AdmobAd.Instance().LoadInterstitialAd (false);
			
		}
    }
    /// <summary>
    /// Function to create dialog box on the gameover
    /// </summary>
    /// <param name="obj"></param>
    private void Createdialoge(Sprite obj)
    {
        // A null sprite marks a completed mission. The failed branch shows the stored score
        // unchanged.
        if (obj == null) {
            GameOverDialoge.SetActive(true);
            TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
            ScoreGameOver.GetComponent<Text>().text = ScoreCalculator().ToString();
            text.text = Random.Range(2, 30).ToString();

            // "levels" is the count of unlocked levels. Finishing scene 2 with levels = 1 stores
            // 2, which unlocks the second button in level selection.
            if (PlayerPrefs.GetInt("levels", 1) <= (Application.loadedLevel - 1))
            {
                PlayerPrefs.SetInt("levels", Application.loadedLevel - 1 + 1);
            }

            // Scene 11 is the last level, so it shows no Next button.
            if (Application.loadedLevel < 11)
            {
                Nextbutton.SetActive(true);
            }
            else
            {
                Nextbutton.SetActive(false);
            }
        }
        else
        {
            GameOverDialoge.SetActive(true);
            TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
            ScoreGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
            text.text = Random.Range(2, 30).ToString();
            GameOverImage.GetComponent<Image>().sprite = GameOver;
            Nextbutton.SetActive(false);
        }


    }
	
	private int ScoreCalculator ()
	{
		// The multiplication binds first. A stored score of 500 in scene 3 gives 500 + 2999 =
		// 3499. A stored score of 0 gives exactly 1000. The result is written back to "Score".
		int Score = PlayerPrefs.GetInt("Score") == 0 ? 1000 : PlayerPrefs.GetInt("Score") +(1000 * Application.loadedLevel - 1); 
		PlayerPrefs.SetInt ("Score", Score);
		return Score;
	}
	
}
