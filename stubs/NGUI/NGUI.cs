// Stand-in for the NGUI package's UILabel, UIButton and UI2DSprite: only the members that the
// scripts set; the start prints them as what the screen shows.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
}

public class UIButton : MonoBehaviour {

	public string normalSprite;
	public bool isEnabled = true;
}

public class UI2DSprite : MonoBehaviour {

	public Sprite sprite2D;
}
