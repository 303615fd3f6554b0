/*
 * Keeps one persistent fader that darkens a black Image before a scene load and clears it once
 * that scene arrives. LoadLevel or LoadLevelAsync enables the component and starts fading to
 * black. Update loads the scene when the image is nearly opaque. OnLevelWasLoaded starts the fade
 * back only if the loaded scene has the requested name, and the component disables itself when
 * idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneFading : MonoBehaviour
{
	//============================================================
	// Public Variables
	//============================================================

	public UnityEngine.UI.Image blackScene;
	/// <summary>
	/// Per-second factor for the Lerp steps below, so higher values finish a fade sooner.
	/// </summary>
	[Range(1, 16)]
	public float fadingSpeed = 8f;

	//============================================================
	// Private Variables
	//============================================================

	public static SceneFading Instance { get; set; }

	private bool isFadeToBlack = false;
	private bool isFadeToClear = false;
	private bool isAsync = false;
	private string nextLevelName = string.Empty;

	//============================================================
	// MonoBehaviour Methods
	//============================================================

	private void Awake ()
	{
		DontDestroyOnLoad (this);

		if (Instance == null) {
			Instance = this;
		} else {
			Destroy (this);
		}
	}

	private void Start ()
	{
		enabled = false;
	}

	private void Update ()
	{
		if (isFadeToBlack) {
			Color objectColor = blackScene.color;
			// Each frame moves alpha a fraction fadingSpeed*deltaTime toward 1, so the fade eases
			// out. At speed 8 and 60 fps, each frame closes about 13% of the remaining gap.
			objectColor.a = Mathf.Lerp (objectColor.a, 1.0f, fadingSpeed * Time.deltaTime);

			// Lerp never quite reaches 1, so this threshold snaps alpha to opaque and triggers the
			// load.
			if (objectColor.a >= 0.96f) {
				objectColor.a = 1.0f;
				isFadeToBlack = false;

				if (!isAsync) {
					Application.LoadLevel (nextLevelName);
				} else {
					Application.LoadLevelAsync (nextLevelName);
				}

				isAsync = false;
			}

			blackScene.color = objectColor;
		}
		
		if (isFadeToClear) {
			Color objectColor = blackScene.color;
			objectColor.a = Mathf.Lerp (objectColor.a, 0.0f, fadingSpeed * Time.deltaTime);
			
			if (objectColor.a <= 0.04f) {
				objectColor.a = 0.0f;
				isFadeToClear = false;
				blackScene.gameObject.SetActive (false);
				// Clearing the name stops OnLevelWasLoaded from starting a fade for later loads
				// not requested here.
				nextLevelName = string.Empty;
				enabled = false;
			}
			
			blackScene.color = objectColor;
		}	
	}

	private void OnLevelWasLoaded (int level)
	{
		if (Application.loadedLevelName.Equals (nextLevelName)) {
			isFadeToClear = true;
		}
	}

	//============================================================
	// Public Methods
	//============================================================

	public void LoadLevel (string levelName)
	{
		isFadeToBlack = true;
		nextLevelName = levelName;
		blackScene.gameObject.SetActive (true);
		enabled = true;
	}

	public void LoadLevelAsync (string levelName)
	{
		isAsync = true;
		isFadeToBlack = true;
		nextLevelName = levelName;
		blackScene.gameObject.SetActive (true);
		enabled = true;
	}
}
