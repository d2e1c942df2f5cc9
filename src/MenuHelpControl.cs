/*
 * Runs the paged help screen. Awake looks up scene objects by name, and Start sets the lighting
 * and hides every panel but the first. Each HelpNextPress glides the camera holder to the next
 * page, and AfterPageMove shows that page's panel once the move ends. The exitStarted flag is
 * shared by paging and leaving, so it blocks input both while the camera moves and once an exit
 * has begun. On page 5 a further press, like Escape or the exit button, kills all tweens and loads
 * MenuMain.
 */
using UnityEngine;
using DG.Tweening;

public class MenuHelpControl : MonoBehaviour {
	
	private bool exitStarted;
	
	private Transform exitButton;
	private UISprite exitButtonOuter;
	
	private Transform cameraHolder;
	
	/// <summary>
	/// Current page, 1 to 5. It is set to the target page before the camera move completes, because
	/// AfterPageMove reads it when the move finishes.
	/// </summary>
	private int helpPage;
	
	private UISprite playButton;
	private Transform playButtonTransform;
	private UISprite playBack;
	
	private GameObject panel1;
	private GameObject panel2;
	private GameObject panel3;
	private GameObject panel4;
	private GameObject panel5;
	
	private Transform titleTransform;
	
	private Transform cameraTiltTransform;
	
	private Light mainLight;
	
	// Awake is called when the script instance is being loaded.
	void Awake () 
	{	
		// Each lookup expects exactly these object names in the scene; a missing object makes
		// GameObject.Find return null and the chained GetComponent throw.
		exitButton = GameObject.Find ("ExitButton").GetComponent<Transform>();
		exitButtonOuter = GameObject.Find ("ExitButtonOuter").GetComponent<UISprite>();
		cameraHolder = GameObject.Find ("CameraHolder").GetComponent<Transform>();
		cameraTiltTransform = GameObject.Find ("CameraTilt").transform;
		playButtonTransform = GameObject.Find ("HelpPlayButton").GetComponent<Transform>();
		playButton = GameObject.Find ("HelpPlayIcon").GetComponent<UISprite>();
		playBack = GameObject.Find ("HelpPlayBack").GetComponent<UISprite>();
		panel1 = GameObject.Find ("Panel1");
		panel2 = GameObject.Find ("Panel2");
		panel3 = GameObject.Find ("Panel3");
		panel4 = GameObject.Find ("Panel4");
		panel5 = GameObject.Find ("Panel5");
		titleTransform = GameObject.Find ("Title").GetComponent<Transform>();
		mainLight = GameObject.Find ("Light").GetComponent<Light>();
	}
	
	// Start is called before the first frame update.
	void Start () 
	{
		exitStarted = false;
		
		RenderSettings.ambientLight = new Color(90f/255f, 90f/255f, 90f/255f);
		mainLight.intensity = 0.33f;
		
		MaterialControl.SetHelpTextures ();
		MaterialControl.ActivateMaterialFlash();
		
		// Only panel1 stays visible at start; AfterPageMove shows the others one at a time.
		panel2.SetActive (false);
		panel3.SetActive (false);
		panel4.SetActive (false);
		panel5.SetActive (false);
		
		// x -37 is page 1; pages 2 to 5 sit at x 9.12, 53.25, 99.4 and 157.
		cameraHolder.position = new Vector3(-37f, 0f, 0f);
		
		cameraTiltTransform.localPosition = new Vector3(0f, 4.8f, -20f);
		
		helpPage = 1;

		// SetUpdate(true) keeps the pulse running whatever Time.timeScale is, and the infinite
		// yoyo lasts until ExitHelp's KillAll.
		DOTween.To(() => playButton.color, x => playButton.color = x , new Color(0.7f, 0.7f, 0.7f), 0.4f).SetUpdate (true).SetLoops (-1, LoopType.Yoyo).SetEase(Ease.InQuad).SetId ("playButtonTween");
		
		// With SetRelative, -60+45 gives a move of 15 units left of the current local x and back,
		// repeated forever.
		playButtonTransform.DOLocalMoveX(-60f+45f, 0.75f).SetEase (Ease.InOutQuad).SetRelative (true).SetLoops(-1, LoopType.Yoyo);
		
		titleTransform.localScale = new Vector3 (0f,0f,0f);
		titleTransform.DOScale (new Vector3 (1f,1f,1f), 1.2f).SetEase (Ease.OutBounce);
		
	}
	
	public void HelpNextPress ()
	{
		if(!exitStarted)
		{
			// Here the flag acts as a busy flag: AfterPageMove clears it, so presses during the
			// 1.5 s camera move are ignored.
			exitStarted = true;
			SoundControl.Play (11);
			
			playButton.color = new Color(1f,1f,1f);
			playBack.color = new Color(0f,0.9f,0f);
			
			if(helpPage==1)
			{
				panel1.SetActive (false);
				helpPage = 2;
				// Target x is 40 - 30.88 = 9.12. The Vector4 converts implicitly to a Vector3,
				// dropping w. helpPage is already 2 here because AfterPageMove reads it on
				// completion to choose the panel.
				cameraHolder.DOMove(new Vector4 (40f-30.88f, 0f,0f), 1.5f).SetEase (Ease.InOutQuad).OnComplete (AfterPageMove);	
			}
			
			else if(helpPage==2)
			{
				panel2.SetActive (false);
				// Target x is 84 - 30.75 = 53.25. helpPage is updated after the tween starts,
				// which still works because OnComplete fires 1.5 s later.
				cameraHolder.DOMove(new Vector4 (84f-30.75f, 0f,0f), 1.5f).SetEase (Ease.InOutQuad).OnComplete (AfterPageMove);
				helpPage = 3;
			}
			
			else if(helpPage == 3)
			{
				panel3.SetActive (false);
				// Target x is 140 - 40.6 = 99.4.
				cameraHolder.DOMove (new Vector4 (140f-40.6f,0f,0f), 1.5f).SetEase (Ease.InOutQuad).OnComplete (AfterPageMove);
				helpPage = 4;
			}
			
			else if(helpPage == 4)
			{
				panel4.SetActive (false);
				cameraHolder.DOMove (new Vector4 (157f,0f,0f), 1.5f).SetEase (Ease.InOutQuad).OnComplete (AfterPageMove);
				helpPage = 5;
			}
			
			else if(helpPage == 5)
			{
				// Leaves at once with no delay, and exitStarted stays true so no further input is
				// taken.
				ExitHelp();
			}
		}
	}
	
	/// <summary>
	/// Runs after every page move. It restores the red back colour, re-enables input and shows the
	/// panel for the page just reached.
	/// </summary>
	void AfterPageMove()
	{	
		playBack.color = new Color(161f/255f,0f,0f);
		
		exitStarted = false;
		
		if(helpPage==2)
		{
			panel2.SetActive (true);
		}
		
		if(helpPage==3)
		{
			panel3.SetActive (true);	
		}
		
		if(helpPage==4)
		{
			panel4.SetActive (true);
		}
		
		if(helpPage==5)
		{
			panel5.SetActive (true);
		}
	}
	
	// Update is called once per frame.
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape is ignored while a page move runs, since exitStarted stays true until
			// AfterPageMove.
			if(!exitStarted)
			{
				exitStarted = true;
				SoundControl.Play (11);
				exitButton.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
				// The 0.15 s delay lets the 0.125 s scale-up finish before the scene changes.
				Invoke ("ExitHelp",0.15f);	
			}
		}
	}
	
	public void ExitButtonPressed()
	{
		if(!exitStarted)
		{
			exitStarted = true;
			SoundControl.Play (11);
			exitButtonOuter.enabled = true;
			exitButton.DOScale (new Vector3(1.5f,1.5f,1.5f), 0.125f).SetEase (Ease.InOutQuad);
			Invoke ("ExitHelp",0.15f);	
		}
	}
	
	void ExitHelp ()
	{
		// KillAll(false) stops every tween, including the endless loops from Start, without
		// jumping them to their end values.
		DOTween.KillAll(false);
		
		MadLevelManager.MadLevel.LoadLevelByName ("MenuMain");
	}
}
