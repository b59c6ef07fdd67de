/*
 * Moves every object tagged Enemy toward the player each physics step, using a range and speed
 * that depend on the chapter and are set in Start. A monster that reaches the visible player deals
 * one point of damage and is destroyed.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	private GameObject[] Monster;
	private Vector3[] LastPosition;
	private GameObject TUM;
	private float distance = 25;
	private float speed = 0.1f;
	// Use this for initialization
	void Start () {
	
		TUM = GameObject.Find ("tum");

		// Chapters other than 2 to 5 keep the defaults of 25 units of range and 0.1 units per
		// step.
		if (Global.CHAPTER_CURRENT == 2) {
			distance = 30;
			speed = 0.2f;
		}
		if (Global.CHAPTER_CURRENT == 3) {
			distance = 40;
			speed = 0.25f;
		}
		if (Global.CHAPTER_CURRENT == 4) {
			distance = 45;
			speed = 0.3f;
		}
		if (Global.CHAPTER_CURRENT == 5) {
			distance = 50;
			speed = 0.35f;
		}
	}
	
	void FixedUpdate () {
	
		Monster = GameObject.FindGameObjectsWithTag ("Enemy");
		// The tagged set is fetched again each step, so monsters that appear or are destroyed are
		// picked up. LastPosition holds each monster's position from before the step, for the
		// out-of-range branches.
		LastPosition = new Vector3[Monster.Length];
		
		for (int i =0; i<Monster.Length;i++) {
			LastPosition [i] = Monster [i].transform.position;
		}
		
		if (!Global.isPaused) {
						for (int i =0; i<Monster.Length; i++) {		
				
								// Range is a square on x and z: a monster chases only when both
								// offsets are under distance and the player is visible.
								if (Mathf.Abs (Movement.POSITION.x - Monster [i].transform.position.x) < distance) {
										if (Mathf.Abs (Movement.POSITION.z - Monster [i].transform.position.z) < distance && Movement.isVisible) {
												Monster [i].transform.LookAt (Movement.POSITION);
												Monster [i].transform.position += Monster [i].transform.forward * speed;
												LastPosition [i] = Monster [i].transform.position;
										} else
												Monster [i].transform.position = LastPosition [i];
								} else
										Monster [i].transform.position = LastPosition [i];
				
								if (Mathf.Abs (Movement.POSITION.x - Monster [i].transform.position.x) < 2) {
										if (Mathf.Abs (Movement.POSITION.z - Monster [i].transform.position.z) < 2 && Movement.isVisible) {
												// Clearing isVisible first stops the remaining
												// monsters from chasing or hitting the player for
												// the rest of this loop.
												Movement.isVisible = false;
												Movement.SPEED = 0;
												Global.HEALTH -= 1;
												Interface.DAMAGE ();
					
												Destroy (Monster [i]);
												if (Global.SFX)
														TUM.GetComponent<AudioSource> ().Play ();
										}
								}
						}
				}
	}
}
