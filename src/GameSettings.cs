/*
 * Keeps the best score in a static field loaded from PlayerPrefs on Awake, and SaveNewBestScore
 * updates the field and the stored value together.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	public static int bestScore;
	public static bool isGameStarted;
	public bool dontDestroy = true;

	public static GameSettings Instance;
	public static string bestScoreSaveKey = "BestScore";

	void Awake () {
		//Dont destroy
		if (dontDestroy) {
			if (Instance != null) {
				Destroy (gameObject);
			} else {
				Instance = this;
				DontDestroyOnLoad (this);
			}
		} else {
			Instance = this;
		}
		
		bestScore = GetBestScore ();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public static int GetBestScore () {
		return PlayerPrefs.GetInt (bestScoreSaveKey);
	}

	public static void SaveNewBestScore (int value) {
		bestScore = value;
		PlayerPrefs.SetInt (bestScoreSaveKey, value);
	}
}
