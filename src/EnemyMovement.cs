/*
 * Each frame marks the Personage close when both its x and z gaps are under 20 units and
 * Movement.isVisible is set, and faces it while visible; each physics tick then steps 0.1 units
 * forward while close.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public Transform Personage;
	bool isPersonageClose;
	public AudioSource TUM;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Mathf.Abs(Personage.transform.position.x-transform.position.x)<20){
			if(Mathf.Abs(Personage.transform.position.z-transform.position.z)<20 && Movement.isVisible){
				isPersonageClose = true;
			}
			else{
				isPersonageClose = false;
			}
		}
		else{
			isPersonageClose = false;
		}
		
		
		if(Movement.isVisible) transform.LookAt(Personage.transform.position);
	}
	
	void FixedUpdate(){
		if(isPersonageClose){
			transform.position += transform.forward*0.1f;
		}
		
	}
}
