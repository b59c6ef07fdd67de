/*
 * A toggle version of Button. Polling isClicked flips the checked state on the first frame a press
 * lands inside the box, and CHECK sets it to checked without a click. isPressed holds the state
 * and is public for callers to read.
 */
using UnityEngine;

public class CheckBox {
	
	private GameObject SimpleButton;
	private GameObject ClickedButton;
	
	private Texture SimpleTexture;
	public bool isPressed;
	private bool isTouching;

	/// <summary>
	/// Blocks further toggles after one fires until the press ends, so holding down flips the box
	/// once rather than every frame.
	/// </summary>
	private bool isReadyForNext = true;
	
	public CheckBox(GameObject Button, GameObject ButtonPressed, Vector2 Position, Vector2 Size) {
		SimpleButton = Button;
		ClickedButton = ButtonPressed;
		SimpleTexture = Button.GetComponent<GUITexture> ().texture;
		
		SimpleButton.transform.position = new Vector3 (Position.x, 1f - Position.y, 99f);
		SimpleButton.transform.localScale = new Vector3 (Size.x, Size.y, 1);

		SimpleButton.GetComponent<GUITexture> ().enabled = true;
	}
	
	public bool isClicked() {
		if (Input.GetMouseButton (0) || Input.touches.Length > 0) {
		if(isReadyForNext){
			float x1 = SimpleButton.transform.position.x * (Screen.width) - SimpleButton.transform.localScale.x * (Screen.width)/2;
			float x2 = SimpleButton.transform.position.x * (Screen.width) + SimpleButton.transform.localScale.x * (Screen.width)/2;
			float y1 = SimpleButton.transform.position.y * (Screen.height) - SimpleButton.transform.localScale.y * (Screen.height)/2;
			float y2 = y1 + SimpleButton.transform.localScale.y * Screen.height;
			
			float x = Input.mousePosition.x;
			float y = Input.mousePosition.y;
			
			if(Input.touches.Length> 0){
				x = Input.touches[0].position.x;
					y= Input.touches[0].position.y;
					isTouching = true;
			}
			if(x > x1 && x < x2 && y > y1 && y < y2) {
				isReadyForNext  = false;
				// Only turning the box on returns true; turning it off swaps the texture back and
				// returns false.
				if(isPressed == false){
				SimpleButton.GetComponent<GUITexture> ().texture = ClickedButton.GetComponent<GUITexture> ().texture;
				isPressed  = true;
				return true;
				}	else{
					SimpleButton.GetComponent<GUITexture> ().texture = SimpleTexture;
					isPressed  = false;
				}
			} 
			
		}
	} 
		// Re-arms on mouse release, or once no touches remain after a touch has been seen.
		if(Input.GetMouseButtonUp(0) || (Input.touches.Length < 1 && isTouching)){
			isReadyForNext = true;
	}
		return false;
	}


	public void CHECK(){
		SimpleButton.GetComponent<GUITexture> ().texture = ClickedButton.GetComponent<GUITexture> ().texture;
		isPressed  = true;
	}
}
