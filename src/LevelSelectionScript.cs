/*
 * Shows two sliding level-selection screens and locks levels beyond saved progress. A level button
 * records its index through CheckLevelIslocked, and Select then loads the matching scene, which
 * sits two scene indices later, if that level is unlocked.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {
    public GameObject Screen1,Screen2,Left,Right;  
	public Transform[] locks;
	private int CurrentlevelNumber;
	private int unlocklevel;
	[HideInInspector]
	public int temp;
	public GameObject BackButton;
	public GameObject Loading;
    public GameObject Leftp, Rightp, centerp;
    public AudioClip Click;
	// Use this for initialization
	void Start () {
        // A missing or zero "levels" key becomes 1, so level index 0 is always playable.
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
		unlocklevel = PlayerPrefs.GetInt ("levels");
		SetLock ();
	}

    public void LeftPosition()
    {

        GetComponent<AudioSource>().PlayOneShot(Click);
        // Screen1 moves to the left marker and Screen2 to the centre. The arrows then swap so that
        // only the way back is offered.
        LeanTween.move(Screen1.transform.GetComponent<RectTransform>(), Leftp.transform.GetComponent<RectTransform>().anchoredPosition3D, 1f).setEase(LeanTweenType.easeSpring);
        LeanTween.move(Screen2.transform.GetComponent<RectTransform>(), centerp.transform.GetComponent<RectTransform>().anchoredPosition3D, 1f).setEase(LeanTweenType.easeSpring);
        Left.SetActive(false);
        Right.SetActive(true);
    }
    public void RightPosition()
    {

        GetComponent<AudioSource>().PlayOneShot(Click);
        LeanTween.move(Screen1.transform.GetComponent<RectTransform>(), centerp.transform.GetComponent<RectTransform>().anchoredPosition3D, 1f).setEase(LeanTweenType.easeSpring);
        LeanTween.move(Screen2.transform.GetComponent<RectTransform>(), Rightp.transform.GetComponent<RectTransform>().anchoredPosition3D, 1f).setEase(LeanTweenType.easeSpring);
        Right.SetActive(false);
        Left.SetActive(true);
    }

	public void CheckLevelIslocked(int t)
	{
		GetComponent<AudioSource>().PlayOneShot (Click);
		// The choice is only stored here; nothing loads until Select is pressed.
		temp = t;
		Debug.Log (temp);

	}
	
	public void Select()
	{

		GetComponent<AudioSource>().PlayOneShot (Click);
        // Index t is playable only when t < unlocklevel. For example, with levels = 3, indices 0
        // to 2 load scenes 2 to 4, and higher indices do nothing.
        if (temp < unlocklevel)
        {
			PlayerPrefs.SetInt("level", temp + 2);	
			PlayerPrefs.Save();
			if (Application.platform == RuntimePlatform.Android)
			{
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
			Loading.SetActive(true);
			Application.LoadLevel(temp + 2);
        }
        else
        {
            
        }
	}

    public void Back()
    {
		GetComponent<AudioSource>().PlayOneShot (Click);
        Application.LoadLevel(0);
    }

	public void SetLock ()
	{
		// Locks are shown for indices unlocklevel and above. Lower locks keep whatever state the
		// scene gave them.
		for (int i = unlocklevel; i < locks.Length; i++)
		{
			locks[i].gameObject.SetActive(true);
		}
	}
}
