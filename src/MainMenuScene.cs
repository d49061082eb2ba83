/*
 * Runs the main menu. On the first visit a title image pulses for two seconds before the menu is
 * built. After that, clicks are found by raycasting from ControllerCamera against colliders rather
 * than through UI events. The static IsgameStarted flag persists across scene loads, so returning
 * to this scene skips the splash. While the exit dialog is open, isActive blocks Play, Exit and
 * MoreApps until No closes it. On Android, ad calls run at start and before the exit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour {
	public static bool IsgameStarted = false;
	public GameObject Play; 
	public GameObject Exit; 

	public Camera ControllerCamera; 
	RaycastHit hit; 

	public AudioClip click;
    public GameObject ExitDialoge;
    public GameObject Yes;
    public GameObject No;
	private bool isActive;
	public Image spriterenderer;
	public Color mainColor;
	public Color secondcolor;
	public GameObject Mainmenu;
    public GameObject MoreApps;
	private GameObject Garagebutton;
    private AndroidJavaObject jo;
    private AndroidJavaClass jc;
	void Start () {
		// Gives "Carname" the default "Bus1" when no name is saved yet.
		Initializebus (); //Initialize car init
        if (Application.platform == RuntimePlatform.Android)
        {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top);
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().ShowInterstitialAd();
			AdsTest.InitializeUnityAds(false); //unity Ad Initialize
			AdsTest.InitializeAdsColony(); //adcolony ad initialize
			AdsTest.InitializeChartboost(); // chartboost ad initialize
			AdsTest.ResetToggles(); // reset toggles for ads
        }
        mainColor = new Color(1f, 1f, 1f);
		secondcolor = new Color(1f, 1f, 1f, 0.6f);
		if (!IsgameStarted)
        {
			// First visit only: the splash pulses for 2 s before SetMainMenu builds the menu.
			Invoke ("SetMainMenu", 2f);
		}
		if (IsgameStarted == true)
		{
			spriterenderer.gameObject.SetActive(false);
			SetRefrences();
		}
	}

	void Initializebus()
	{
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("Carname")))
		{		
			PlayerPrefs.SetString("Carname", "Bus" + 1);
          
		}
	}
	void Update () {
		if (!IsgameStarted)
		{
			// PingPong over Time.time * 0.5 sweeps 0 to 1 and back every 4 s, so the image alpha
			// swings between 1 and 0.6.
			spriterenderer.material.color = Color.Lerp(mainColor, secondcolor, Mathf.PingPong(Time.time * 0.5f, 1));
		}
	    if (IsgameStarted)
        {
			// Only a left-button press that hits a collider counts. Yes and No ignore isActive, so
			// they keep working while the dialog is open.
			Ray ray = ControllerCamera.ScreenPointToRay(Input.mousePosition); 
			if (Physics.Raycast(ray, out hit))
            {
				if (Input.GetMouseButtonDown(0))
                {
					if (hit.collider.gameObject == Play && !isActive)
						Playbutton();

					if (hit.collider.gameObject == Exit && !isActive)
						Exitbutton();

                   
                    if (hit.collider.gameObject == Yes)
                        Onyesclick();

                    if (hit.collider.gameObject == No)
                        On_noClick();

                    if (hit.collider.gameObject == MoreApps && !isActive)
                        MoreAppsLink();
                  
                }
             }
		   }
		}
  



    public void MoreAppsLink()
    {
		GetComponent<AudioSource>().PlayOneShot (click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
        Debug.Log("Called");
    }

	public void Playbutton()
    {
       Application.LoadLevel(1);
    }
	public void Gotgarage ()
	{
		GetComponent<AudioSource>().PlayOneShot (click);
		Application.LoadLevel(12);
	}

    void Exitbutton()
    {
		if (Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
		}

        ExitDialoge.SetActive(true); 
        isActive = true; 
		GetComponent<AudioSource>().PlayOneShot (click);
    }
    public void Onyesclick()
    {
		GetComponent<AudioSource>().PlayOneShot (click);
        Application.Quit();
    }
    public void Button_Rateus()
    {
		GetComponent<AudioSource>().PlayOneShot (click);
        Application.OpenURL("market://details?id=com.example.offroad.winter.tourist.bus");
    }

    void On_noClick()
    {
        isActive = false;  
		GetComponent<AudioSource>().PlayOneShot (click);
        ExitDialoge.SetActive(false); 
    }

	void SetRefrences()
	{
		// After instantiation the button references are looked up again by name, replacing the
		// serialized ones. The copy must contain objects named Play, exit, Yes, No, MoreApps and
		// Garage, and Garage is used at once.
		GameObject mm = (GameObject)Instantiate(Mainmenu,Mainmenu.transform.position,Mainmenu.transform.rotation); 
		mm.SetActive(true);
		Play = GameObject.Find("Play"); 
		Exit = GameObject.Find("exit"); 
        Yes = GameObject.Find("Yes");
        No = GameObject.Find("No");
		MoreApps = GameObject.Find("MoreApps");
		Garagebutton = GameObject.Find("Garage");
		LeanTween.color (Garagebutton.GetComponent<RectTransform>(),Color.blue,0.5f).setLoopType(LeanTweenType.pingPong);
		// ads_vid flips between 0 and 1 on each menu setup, so the two video ad routines take
		// turns.
		if (PlayerPrefs.GetInt("ads_vid") == 0)
		{
			StartCoroutine(AdsTest.displayunityads());
			PlayerPrefs.SetInt("ads_vid",1);
		}
		else
		{
			StartCoroutine(AdsTest.DisplayColonyAds());
			PlayerPrefs.SetInt("ads_vid",0);
		}

	}
	void SetMainMenu()
	{
		// Setting the static flag here makes later loads of this scene go straight to SetRefrences
		// from Start.
		IsgameStarted = true;
		spriterenderer.material.color= new Color(1f, 1f, 1f,1f);
		spriterenderer.gameObject.SetActive(false);
		SetRefrences();
	}
}
