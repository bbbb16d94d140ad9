/*
 * Flips a button's normal sprite between two sprite names on click, and starts on the false sprite
 * if the audio listener is silent.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour {

	public string trueSpriteName;
	public string falseSpriteName;

	public UIButton button;

	public bool startingState = true;
	public bool State {get;private set;}

	// Use this for initialization
	void Start () {
		State = startingState;
		
		if (AudioListener.volume == 0) {
			State = false;
		}
		
		if (State) {
			button.normalSprite = trueSpriteName;
		}else{
			button.normalSprite = falseSpriteName;
		}	
	}
	
	public void OnClick () {

		// Only the sprite changes here; audio is left alone.
		State = !State;
		
		if (State) {
			button.normalSprite = trueSpriteName;
		}else{
			button.normalSprite = falseSpriteName;
		}
	}
}
