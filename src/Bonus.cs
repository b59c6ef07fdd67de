/*
 * Handles pickups for four bonus objects that Start finds by name. Each frame while not paused, a
 * bonus is collected when the player is within 2 units of it on both x and z and its renderer is
 * still on. Collecting hides it, applies its effect and plays the shared bonus sound when SFX is
 * on. The mask and star effects are switched off later by frame counters.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {

	private GameObject Heart;
	private GameObject Clock;
	private GameObject Mask;
	private GameObject Star;
	private GameObject Star2;
	private GameObject BonusSound;

	private int maskedTimer;
	private int speedTimer;

	// Use this for initialization
	void Start () {
	
		Heart = GameObject.Find ("heart");
		Clock = GameObject.Find ("clock");
		Mask = GameObject.Find ("mask");
		Star = GameObject.Find ("star");
		Star2 = GameObject.Find ("star2");
		BonusSound = GameObject.Find ("bonussnd");

	}
	
	// Update is called once per frame
	void Update () {
		
		if (!Global.isPaused) {
						// The renderer doubles as the availability flag, so each bonus is
						// collected only once unless something turns it back on.
						if (Mathf.Abs (Movement.POSITION.x - Heart.transform.position.x) < 2) {
								if (Mathf.Abs (Movement.POSITION.z - Heart.transform.position.z) < 2 && Heart.GetComponent<Renderer> ().enabled) {
										Heart.GetComponent<Renderer> ().enabled = false;
										Interface.HEALING ();
										if (Global.SFX)
												BonusSound.GetComponent<AudioSource> ().Play ();
								}
						}
		
						if (Mathf.Abs (Movement.POSITION.x - Clock.transform.position.x) < 2) {
								if (Mathf.Abs (Movement.POSITION.z - Clock.transform.position.z) < 2 && Clock.GetComponent<Renderer> ().enabled) {
										Clock.GetComponent<Renderer> ().enabled = false;
										Interface.RECOVERTIME ();
										if (Global.SFX)
												BonusSound.GetComponent<AudioSource> ().Play ();
								}
						}
		
						if (Mathf.Abs (Movement.POSITION.x - Mask.transform.position.x) < 2) {
								if (Mathf.Abs (Movement.POSITION.z - Mask.transform.position.z) < 2 && Mask.GetComponent<Renderer> ().enabled) {
										Mask.GetComponent<Renderer> ().enabled = false;
										// Starting the counter at a nonzero value is what lets the
										// increment below begin.
										maskedTimer = 20;
										Movement.isMasked = true;
										Movement.isVisible = false;
										if (Global.SFX)
												BonusSound.GetComponent<AudioSource> ().Play ();
								}
						}	
						if (Mathf.Abs (Movement.POSITION.x - Star.transform.position.x) < 2) {
								if (Mathf.Abs (Movement.POSITION.z - Star.transform.position.z) < 2 && Star.GetComponent<Renderer> ().enabled) {
										Star.GetComponent<Renderer> ().enabled = false;
                                        Star2.GetComponent<Renderer>().enabled = false;
										speedTimer = 20;
										Movement.isQuickMove = true;
										if (Global.SFX)
												BonusSound.GetComponent<AudioSource> ().Play ();
								}
						}	



						// Each counter climbs by 20 per unpaused frame from 20 and reaches 10000
						// after 499 frames, when the effect is switched off. The length of the
						// effect therefore depends on the frame rate, and the counter then stays
						// at 10000.
						if (maskedTimer > 0 && maskedTimer < 10000)
								maskedTimer += 20;
						if (maskedTimer >= 10000)
								Movement.isMasked = false;
		
						if (speedTimer > 0 && speedTimer < 10000)
								speedTimer += 20;
						if (speedTimer >= 10000)
								Movement.isQuickMove = false;
				}
	}
}
