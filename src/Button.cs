/*
 * A GUITexture button that its owner polls. Calling isClicked each frame shows the pressed texture
 * while a press is over the button and reports a click once on release. A locked button plays the
 * wrong sound instead of reporting a click.
 */
using UnityEngine;

public class Button {
	
	private GameObject SimpleButton;
	private GameObject ClickedButton;
	
	private Texture SimpleTexture;
	private bool isPressed;
	private GameObject Click;
	private GameObject Wrong;
	
	public bool isNotLocked = true;

	/// <summary>
	/// Position and Size are fractions of the screen, with Position.y measured from the top, hence
	/// 1 - y; the button is centred on Position.
	/// </summary>
	public Button(GameObject Button, GameObject ButtonPressed, Vector2 Position, Vector2 Size) {
		SimpleButton = Button;
		ClickedButton = ButtonPressed;
		SimpleTexture = Button.GetComponent<GUITexture> ().texture;
		
		SimpleButton.transform.position = new Vector3 (Position.x, 1f - Position.y, 99f);
		SimpleButton.transform.localScale = new Vector3 (Size.x, Size.y, 1);
		
		SimpleButton.GetComponent<GUITexture> ().enabled = true;

		Click = GameObject.Find ("click");
		Wrong = GameObject.Find ("wrong");
		
	}
	
	public bool isClicked() {
		if (Input.GetMouseButton (0) || Input.touches.Length > 0) {

			// The hit box is in pixels and centred on the button. At (0.5, 0.5) with size (0.2,
			// 0.1) on an 800x600 screen it spans x 320 to 480 and y 270 to 330. A touch overrides
			// the mouse position.
			float x1 = SimpleButton.transform.position.x * (Screen.width) - SimpleButton.transform.localScale.x * (Screen.width)/2;
			float x2 = SimpleButton.transform.position.x * (Screen.width) + SimpleButton.transform.localScale.x * (Screen.width)/2;
			float y1 = SimpleButton.transform.position.y * (Screen.height) - SimpleButton.transform.localScale.y * (Screen.height)/2;
			float y2 = y1 + SimpleButton.transform.localScale.y * Screen.height;
			
			float x = Input.mousePosition.x;
			float y = Input.mousePosition.y;
			
			if(Input.touches.Length> 0){
				x = Input.touches[0].position.x;
				y= Input.touches[0].position.y;
			}
			
			
			if(x > x1 && x < x2 && y > y1 && y < y2) {
				SimpleButton.GetComponent<GUITexture> ().texture = ClickedButton.GetComponent<GUITexture> ().texture;
				isPressed  = true;
			} else {
				SimpleButton.GetComponent<GUITexture> ().texture = SimpleTexture;
				isPressed  = false;
			}
			
		} else {
			// On release, the outcome depends on whether the last held frame was inside the
			// button, so sliding off before letting go gives no click. Clearing isPressed makes
			// true come back at most once per press.
			SimpleButton.GetComponent<GUITexture> ().texture = SimpleTexture;
			
			if(isPressed && isNotLocked) {
				if(Global.SFX)
				Click.GetComponent<AudioSource>().Play();
				isPressed = false;
				return true;
			} else 
			if(isPressed && !isNotLocked) {
				isPressed = false;
				
				if(Global.SFX)
				Wrong.GetComponent<AudioSource>().Play();
			}
		}
		
		return false;
	}
	
}
