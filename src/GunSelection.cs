using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// Vehicle selection screen. Index i is saved as "Carname" = "Bus" + (i + 1), and ownership is
/// saved as "Car" + i = 1.
/// </summary>
public class GunSelection : MonoBehaviour {
    public Text CashyouHave;
    public GameObject Locked;
    public GameObject buyButton;
    public GameObject[] Guns;    //array of gunobjects
    public GameObject[] Specs;   //array of texture for bodies
	private int Currentindex;    //current index of Gunobject
	private bool IscurrentGunLocked; //check if current gun is lcked
	private int Totalscore ;     //Totalscore Player have
    private int[] gunPoints;    //array of Gunpoints accross all guns
    public float cameraDistance = 15f;
	private bool selectScreen = true;
	private int temp;            //previous index of Gun
	private float size;
    public AudioClip buttonClick;    //load the audio file of button click
    private int activeObjectIdx;
    public Text CarPrice;            //instantiate the text of the price of car
    public GameObject UpgradeButton;    //Instantiate the upgrade button
    public GameObject UpgradePanal; //object of upgrade panal
    public Text Totalcash;          //text to show the cash avaible
    public GameObject[] BodyRenders;     //array of body renders
   

    public Vector3 cameraOffset = new Vector3(0, 1, 0);

    // Use this for initialization
    void Start () {
		
		temp = 0;
        Time.timeScale = 1;
		Totalscore = PlayerPrefs.GetInt ("Score");
        // Prices by index; index 0 is free. Needs at least Guns.Length entries.
        gunPoints = new int[3] { 0,20000,7000}; //set Gunpoints of all guns
        SetActiveObject(BodyRenders[Currentindex]);
        IscurrentGunLocked = false;
        Currentindex = 0;
        CarPrice.text = gunPoints[Currentindex].ToString();
        // temp is 0 here, so the first vehicle is marked as owned on every visit.
        PlayerPrefs.SetInt("Car" + temp, 1);
        PlayerPrefs.SetInt("Gun Pass", 0);        //This is done just for the first pass otherwuse would apear twice in if condition in updates
        // The selection is reset to Bus1 every time this screen opens.
        PlayerPrefs.SetString("Carname", "Bus" + (Currentindex + 1)); // Should be sent for every pass and would also help if player want to use gun done ones in menu   
        CashyouHave.text = PlayerPrefs.GetInt("Score").ToString();
    }
    // Update is called once per frame
    void Update () {

        // The camera eases toward a point behind the vehicle at a distance of the body's bounds
        // diagonal. The factor deltaTime * 5 makes the easing depend on frame rate.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, Guns[Currentindex].transform.position + -Camera.main.transform.forward * size + cameraOffset, Time.deltaTime * 5f);
        // Function to handle selecting of the button
        if(PlayerPrefs.GetInt("Car" + Currentindex) == 1)
        {
            Locked.SetActive(false);
            buyButton.GetComponent<Button>().interactable = false;
            IscurrentGunLocked = false;
        }
		else
        {
            IscurrentGunLocked = true;
            buyButton.GetComponent<Button>().interactable = true;
            Locked.SetActive(true);
        }
	}

    /// <summary>
    /// Function to handle RIGHT button of gunselection Screen
    /// </summary>
    public void RightButtonClicked()
    {

		GetComponent<AudioSource>().PlayOneShot (buttonClick);		
        if (Currentindex < Guns.Length - 1)//set active and deactive the gunsprite
        {
            Specs[Currentindex].SetActive(false);
            Currentindex++;
            CarPrice.text = ": " + gunPoints[Currentindex].ToString();
            // Index 2 gives "Bus3". These names must match the car objects that GameController
            // activates by name.
            PlayerPrefs.SetString("Carname", "Bus" + (Currentindex + 1));
            Specs[Currentindex].SetActive(true);
            SetActiveObject(BodyRenders[Currentindex]);
            // temp is the index that BuyButton will try to buy.
            if(Currentindex>0)
             temp = Currentindex;
        }
    }
    /// <summary>
    /// Function to handle LEFT button of gunselection Screen
    /// </summary>

    public void LeftButtonClick()

    {

		GetComponent<AudioSource>().PlayOneShot (buttonClick);
        if (Currentindex > 0)
        {
            Specs[Currentindex].SetActive(false);
            Currentindex--;
            CarPrice.text = ": " + gunPoints[Currentindex].ToString();
            PlayerPrefs.SetString("Carname", "Bus" + (Currentindex + 1));
            Specs[Currentindex].SetActive(true);
            SetActiveObject(BodyRenders[Currentindex]);
            temp = Currentindex;
        }
    }
    /// <summary>
    /// Select button pressed
    /// </summary>
    public void SelectButton()
    {
		GetComponent<AudioSource>().PlayOneShot (buttonClick);
		Debug.Log(PlayerPrefs.GetString("Carname"));
        
		
		// The lock flag is refreshed in Update, so this follows the vehicle on display.
		if (!IscurrentGunLocked){
		
			Application.LoadLevel (0);
		}
    }

    public void BackButton()
    {
		GetComponent<AudioSource>().PlayOneShot (buttonClick);
        StartCoroutine("WaitForBack");
    }
	
	public void BuyButton ()
	{
		GetComponent<AudioSource>().PlayOneShot (buttonClick);
        CheckLocked(temp);

	}
    public void UpgradepanalShow()
    {
        
        // Local y 10 shows the panel; HidePanal moves it back to local y 474.
        iTween.MoveTo(UpgradePanal, iTween.Hash("y", 10, "looptype", iTween.LoopType.none, "islocal", true));
         

    }

    public void HidePanal()
    {
        iTween.MoveTo(UpgradePanal, iTween.Hash("y", 474, "looptype", iTween.LoopType.none, "islocal", true));
    }

    public void UpgradeCar()
    {
        
        // Costs 1000 from "Score". Nothing further is stored here.
        if(Totalscore >= 1000)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 1000);
            CashyouHave.text = PlayerPrefs.GetInt("Score").ToString();
            Totalscore = PlayerPrefs.GetInt("Score");
        }
    }
	
	void CheckLocked (int current)
	{		
        // The comparison is strict: a price of 7000 needs a score of at least 7001. Index 0 is
        // never bought here.
        if (Totalscore > gunPoints[current] && current>0)
        {
			IscurrentGunLocked = false;
            PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") - gunPoints[current]);
            CashyouHave.text = PlayerPrefs.GetInt("Score").ToString();
            Totalscore = PlayerPrefs.GetInt("Score");
            PlayerPrefs.SetInt("Car" + temp, 1);        
            PlayerPrefs.SetString("Carname", "Bus" + (temp+1));
			Debug.Log(PlayerPrefs.GetString("Carname"));
        }
        else
        {
			IscurrentGunLocked = true;
        }
	}
    
    IEnumerator WaitForBack()
    {
        // The 0.5 s wait lets the click sound start before the scene unloads.
        yield return new WaitForSeconds(.5f);
        Application.LoadLevel(0);
    }
    void SetActiveObject(GameObject go) 
    {
        size = go.GetComponent<Renderer>().bounds.size.magnitude;
    }
}
