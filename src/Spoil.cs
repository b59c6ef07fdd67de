/*
 * Makes this object a one-time pickup: when the player's position is within 2 units on x and z, it
 * hides, adds a pearl and plays a sound.
 */
using UnityEngine;

public class Spoil : MonoBehaviour {
	
	private GameObject PerlSound;
	
	// Use this for initialization
	void Start () {
		PerlSound = GameObject.Find ("perlsnd");
	}
	
	// Update is called once per frame
	void Update () {
		if(!Global.isPaused)
		{
			if(Mathf.Abs(Movement.POSITION.x - transform.position.x) < 2)
			{
				if(Mathf.Abs(Movement.POSITION.z - transform.position.z)<2 && GetComponent<Renderer>().enabled)
				{
					GetComponent<Renderer>().enabled=false;
					Global.PERLS++;
					if(Global.SFX)
						PerlSound.GetComponent<AudioSource>().Play();
					Interface.ADDPerl();
				}
			}
		}
	}
}
