using UnityEngine;

public class PerlBeh : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Rotate(new Vector3(0,1,0) , Random.Range(3.1f, 4.2f));
	
	}
}
