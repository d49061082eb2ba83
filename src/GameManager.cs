using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows objective images when the selected car's parking script reports progress, and hides them
/// at game over.
/// </summary>
public class GameManager : MonoBehaviour {
	
	// Using Dictioanry to Store the Objectives for each level

 	private Dictionary<string, Sprite[]> Objectives ;
	
	// Array to store the Images for the Level
	
	public Sprite[] ObjectiveImages;
	
	// GameObject for Objective which is completed in th Eventlist of Player script
	
	public GameObject	completedObjective;           
	
	// GameObject for next Objective to be completed in the event list of the player script
	
	public GameObject NextObjective;              
	
	// Variable to select the objective according to level from Dictionary
	
	private int levelNumber;					      
    
    // Variable to Store the Object position that needs to be reset
    
    private Vector3 completeobjectposition;       
    
    // Variable to Store the Object scale that needs to be reset
    
    private Vector3 completedobjectScale; 
    
    // Variable to Store the Object position that needs to be reset
    
    private Vector3 nextobjectposition;
    
        // Variable to Store the Object scale that needs to be reset
    
    private Vector3 nextobjectScale;					
	
	public AudioClip Click;
	private string selectedcarName;
	
	void Start () {
		selectedcarName = PlayerPrefs.GetString ("Carname");
        Objectives = new Dictionary<string, Sprite[]>();
        // levelNumber is not assigned in this class, so the only key is "Level0", and CreateHelp
        // reads that same key.
        Objectives.Add("Level" + levelNumber, ObjectiveImages);
        // The starting position and scale are stored so Resetallpanels can undo the tweens before
        // each new animation.
        completeobjectposition = completedObjective.GetComponent<RectTransform>().position;
        nextobjectposition = NextObjective.GetComponent<RectTransform>().position;
        completedobjectScale = completedObjective.transform.localScale;
        nextobjectScale = NextObjective.transform.localScale;
		// The car must already be active for Find to work. GameController activates it in Awake.
		GameObject.Find (selectedcarName).GetComponent<parking>().setinfo += new System.Action<int, int>(CreateHelp);
		// This is the subscriber that GameController.GameOverMessage invokes.
		GameObject.Find ("Main Camera").GetComponent<GameController> ().disableguiEvent += new GameController.DisableGuiEvent(DisableObjectives);
	}
	
	/// <summary>
	/// Both arguments index ObjectiveImages and must be within its length.
	/// </summary>
	void CreateHelp(int  completed , int next)
	{
        Sprite[] images = Objectives["Level" + levelNumber];
		completedObjective.GetComponent<Image>().sprite = images [completed];
		NextObjective.GetComponent<Image> ().sprite = images [next];
	}
	void DisableObjectives()
	{
		completedObjective.SetActive (false);
		NextObjective.SetActive (false);
	}
	void Update () {

	}

    /// <summary>
    /// This function throws the panel up with the completed objective and reset it's position to 
    /// thier original positon if there is no next objective and removes itself and if there si' next objective 
    /// reset itself and the completed objective panel moves up and then next objective throws itseself up
    /// </summary>
    /// <param name="hasobjective"></param>
    public void Resetallpanels(bool hasobjective)
    {
		completedObjective.GetComponent<RectTransform>().position = completeobjectposition;
		NextObjective.GetComponent<RectTransform>().position = nextobjectposition;
		completedObjective.transform.localScale = completedobjectScale;
		NextObjective.transform.localScale = nextobjectScale;
		// When there is a next objective, the completed panel scales, moves up, and then the next
		// panel animates. Otherwise the completed panel only scales and then hides.
		if (hasobjective)
		{
			StartAnimation(completedObjective, false);

		}
		else
		{
			StartAnimation(completedObjective, true);
		}
	}
	
	public void StartAnimation ( GameObject panel , bool Moveup)
	{
         
        GetComponent<AudioSource>().PlayOneShot(Click);
		if (!panel.activeSelf)
		{
			panel.SetActive(true);
		}
		if (!Moveup)
		{
			// The tween's end callback continues the chain, so MoveUp runs only after the 0.5 s
			// scale.
			LeanTween.scale (panel, new Vector3(0.8f, 0.8f, 0f), 0.5f).setEase(LeanTweenType.easeInCubic).setOnComplete (MoveUp);
		}
		else
		{
			LeanTween.scale(panel, new Vector3(0.8f, 0.8f, 0f), 0.5f).setEase(LeanTweenType.easeInCubic);
            // Invoke looks the method up by its string name. Renaming Disappear stops the hide
            // from happening, and no error is raised.
            Invoke("Disappear", 3f);
		}
	}
	
	void MoveUp()
	{
        LeanTween.move(completedObjective.GetComponent<RectTransform>(), new Vector3(0f, 110f, 0f), 0.5f).setOnComplete(PlayNext);
        // Both panels are hidden 3 s after the move starts, whatever the next panel is doing at
        // that time.
        Invoke("Disappear", 3f);
	}
	
	void PlayNext ()
	{
		if (!NextObjective.activeSelf)
		{
			NextObjective.SetActive(true);
		}
		StartAnimation(NextObjective, true);
	}
	void Disappear()
	{
		NextObjective.SetActive(false);
		completedObjective.SetActive(false);
	}
}
