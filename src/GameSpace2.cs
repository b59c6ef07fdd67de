/*
 * At start, scatters scaled, randomly yawed copies of every dec_par object over the square from
 * -70 to 70 on x and z at height 0.7, then retags the copies decor.
 */
using UnityEngine;

public class GameSpace2 : MonoBehaviour {
	
	private float x1=-70f,x2 = 70f,halfSize,z1,z2;
	private float spawnY;
	
	
	void Start () {
		halfSize = x2;
		z1 = x1;
		z2 = x2;
		InitiateObj(2);
		
	}
	
	void StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx){
		int progress=0;
		float diap=0;
		
		Quaternion t = Quaternion.identity;
		GameObject q;
		float scale;
		// diap counts the grid cells. With halfSize 70 and dxx 4 it is 35*35 = 1225, so each cell
		// spawns with chance 5/1225, and progress, reset per z row, caps each row at numline
		// copies.
		diap = (2*halfSize/dxx)*(2*halfSize/dxx);
		
		for(float z = z1;z < z2; z+=dxx){
			for(float x = x1;  x< x2; x+= dxx){
				if(progress < numline && Random.Range(0,diap)<numline+1){
									t.eulerAngles = new Vector3(obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
									q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f),spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)),t);
									
									scale = Random.Range(minscale,maxscale);
									q.transform.localScale = q.transform.localScale * scale;
									q.name = obj.name+q.transform.position.x+" "+q.transform.position.z;
									if(q.tag == "dec_par"){ q.tag = "decor";}
									progress++;
				}
			}
			progress = 0;
		}
	}
void InitiateObj(int num){
		
		spawnY=0.7f;
		GameObject [] gm = GameObject.FindGameObjectsWithTag("dec_par");
		for(int j=0;j<gm.Length;j++){
		StandObject2(4,gm[j],0.8f,1.5f,4f);//num,obj,minscale,maxscale,dx
		}
}
}
