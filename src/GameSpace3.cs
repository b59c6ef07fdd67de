/*
 * Keeps an endless area around this object by recentring the world. Start tags enemy templates for
 * the level and fills the ±70 square. Each Update, GetPlane and Set arrange five neighbour tiles
 * around the tile named "Plane". Once this object strays past ±35, Update fills the newly exposed
 * x and z strips, destroys copies left behind, shifts tagged objects back and resets the bounds.
 * The bounds, dx, dz and spawnY are shared fields read by InitiateObj and the StandObject methods,
 * so they are set before each spawn call.
 */
using UnityEngine;

public class GameSpace3 : MonoBehaviour {
	
	float x2;
	/// <summary>
	/// x0 and z0 keep their default 0, so dx and dz equal this object's own x and z.
	/// </summary>
	private float x0,z0;
	private float dx,dz;
	
	private float halfSize,z1,z2;
	/// <summary>
	/// koef_empt keeps its default 0, so every term it scales drops out of the bound updates.
	/// </summary>
	private float koef_empt;
	
	private float spawnY;
	
	private float TerrY;
	
	GameObject[] Monster;
	
	private bool startset;
	private int set;
	
	float x1=-70;
	
	private int progr=5;
	
	private int decorPerLine=5;
	
	private float width = 300;
	
	float h=0.6f;//высота плитки
	
	string curr_plane="Plane";
	
	/// <summary>
	/// Places Plane2 to Plane6 one width (300) away from "Plane" at height h. Case 1 fills the +z
	/// side plus the ±x neighbours, case 3 the -z side, case 2 the -x side plus the ±z neighbours,
	/// and case 4 the +x side. Any other num changes nothing, set included.
	/// </summary>
	void Set(int num){
		float xx = GameObject.Find("Plane").transform.position.x;
		float zz = GameObject.Find("Plane").transform.position.z;
		
		if(num == 1){
			GameObject.Find("Plane2").transform.position = new Vector3(xx+width,h,zz);
			GameObject.Find("Plane3").transform.position = new Vector3(xx+width,h,zz+width);
			GameObject.Find("Plane4").transform.position = new Vector3(xx,h,zz+width);
			GameObject.Find("Plane5").transform.position = new Vector3(xx-width,h,zz+width);
			GameObject.Find("Plane6").transform.position = new Vector3(xx-width,h,zz);
			set = num;
		}
		
		if(num == 2){
			GameObject.Find("Plane2").transform.position = new Vector3(xx,h,zz-width);
			GameObject.Find("Plane3").transform.position = new Vector3(xx-width,h,zz-width);
			GameObject.Find("Plane4").transform.position = new Vector3(xx,h,zz+width);
			GameObject.Find("Plane5").transform.position = new Vector3(xx-width,h,zz+width);
			GameObject.Find("Plane6").transform.position = new Vector3(xx-width,h,zz);
			set = num;
		}
		
		if(num == 3){
			GameObject.Find("Plane2").transform.position = new Vector3(xx+width,h,zz);
			GameObject.Find("Plane3").transform.position = new Vector3(xx+width,h,zz-width);
			GameObject.Find("Plane4").transform.position = new Vector3(xx,h,zz-width);
			GameObject.Find("Plane5").transform.position = new Vector3(xx-width,h,zz-width);
			GameObject.Find("Plane6").transform.position = new Vector3(xx-width,h,zz);
			set = num;
		}
		
		if(num == 4){
			GameObject.Find("Plane2").transform.position = new Vector3(xx+width,h,zz);
			GameObject.Find("Plane3").transform.position = new Vector3(xx+width,h,zz+width);
			GameObject.Find("Plane4").transform.position = new Vector3(xx,h,zz+width);
			GameObject.Find("Plane5").transform.position = new Vector3(xx+width,h,zz-width);
			GameObject.Find("Plane6").transform.position = new Vector3(xx,h,zz-width);
			set = num;
		}
	}
	
	void Start () {
		
		x2 = -x1;
		GetHeight(transform.position.x,transform.position.z);
		
		if(Global.Graphics == 1) 
			Destroy(GameObject.Find("sw_s"));
		
		transform.Rotate(0,Random.Range(0,360),0);
		GameObject.Find("BONUS").transform.Rotate(0,Random.Range(0,360),0);
		
		// Tagging a scene enemy enemy_par makes InitiateObj spawn copies of it: Enemy1 on levels
		// 4-6 and from 14, Enemy2 on 7-9 and from 17, Enemy3 from 10.
		if((Global.LEVEL_CURRENT>3 && Global.LEVEL_CURRENT<7) || (Global.LEVEL_CURRENT>13)){
			GameObject.Find("Enemy1").tag = "enemy_par";
		}
		if((Global.LEVEL_CURRENT>6 && Global.LEVEL_CURRENT<10) || (Global.LEVEL_CURRENT>16)){
			GameObject.Find("Enemy2").tag = "enemy_par";
		}
		if((Global.LEVEL_CURRENT>9)){
			GameObject.Find("Enemy3").tag = "enemy_par";
		}
		
		halfSize = x2;
		z1 = x1;
		z2 = x2;
		// With halfSize 70 and the bounds at ±70, this first fill covers the whole 140-unit
		// square.
		InitiateObj(2);
	}
	
	void Update () {
		
		
		// This must come first so "Plane" names the tile underfoot before the checks below pick a
		// layout.
		GetPlane();
		
		if(set!=3){
			// For example, "Plane" at z = 80 gives Set(3), which puts the neighbours on its -z
			// side; the set tests stop a layout from being reapplied every frame.
			if(GameObject.Find("Plane").transform.position.z>60){
				Set(3);
			}
		}
		
		if(set!=2){
			if(GameObject.Find("Plane").transform.position.x>60){
				Set(2);
			}
		}
		
		if(set!=1){
			if(GameObject.Find("Plane").transform.position.z<-60){
				Set(1);
			}
		}
		
		if(set!=4){
			if(GameObject.Find("Plane").transform.position.x<-60){
				Set(4);
			}
		}
		
		float x = transform.position.x;
			float z = transform.position.z;
			
			dx = x-x0;
			dz = z-z0;
			
			
			
			// x2 is reset to halfSize at the end of each pass, so the trigger is always ±35.
			if(x>x2/2 || z > x2/2 || x<-x2/2 || z<-x2/2){
				
				// Trace for x = 40, z = 20: x1 = 70, x2 = 110 and z1 = -50, so the x strip filled
				// next lies just beyond the old square on the side of travel.
				if(dx>0){
					x1 = x2+x2*koef_empt;
					x2 = x2+dx+x2*koef_empt;
				}
				else{
					x2 = x1+x1*koef_empt;
					x1 = x1+dx+x1*koef_empt;
				}
				z1+=dz;
				if(Mathf.Abs(dz)>Mathf.Abs(dx) && dz<0){
					InitiateObj(2);
				}
				else{
					InitiateObj(0);
				}
				z2+=dz;
				
				
				
				// Copies behind the new square are destroyed. Any object whose name equals a
				// template's is kept: enemy_par templates for enemies, dec_par templates for decor
				// and Perl.
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("enemy_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dx>0){
							
							// In the trace the cut-off is x < 110 - 140 = -30, which becomes x <
							// -70 after the shift by dx = 40, outside the recentred square.
							if(Monster[i].transform.position.x < x2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dx<0){
							if( Monster[i].transform.position.x > x1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				
				
				Monster = GameObject.FindGameObjectsWithTag("decor");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("dec_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dx>0){
							if(Monster[i].transform.position.x < x2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dx<0){
							if( Monster[i].transform.position.x > x1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				
				
				Monster = GameObject.FindGameObjectsWithTag("Perl");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("dec_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dx>0){
							if(Monster[i].transform.position.x < x2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dx<0){
							if( Monster[i].transform.position.x > x1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				
				z2-=dz;
				z1-=dz;
				
				// Continuing the trace with dz = 20: z1 = 70, z2 = 90, and the x bounds become -30
				// to 110, so the z strip spans the new square's full width.
				if(dz>0){
					z1 = z2+z2*koef_empt;
					z2 = z2+dz+z2*koef_empt;
				}
				else{
					z2 = z1+z1*koef_empt;
					z1 = z1+dz+z1*koef_empt;
				}
				if(dx>0){
					x2 = x2-x2*koef_empt;
					x1 = x2-2*halfSize;
				}
				else{
					x1 = x1-x1*koef_empt;
					x2 = x1+2*halfSize;
				}
				if(Mathf.Abs(dz)<Mathf.Abs(dx)){
					InitiateObj(2);
				}
				else{
					InitiateObj(0);
				}
				
				
				
				
				
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("enemy_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dz>0){
							if(Monster[i].transform.position.z < z2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dz<0){
							if( Monster[i].transform.position.z > z1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				Monster = GameObject.FindGameObjectsWithTag("decor");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("dec_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dz>0){
							if(Monster[i].transform.position.z < z2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dz<0){
							if( Monster[i].transform.position.z > z1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				Monster = GameObject.FindGameObjectsWithTag("Perl");
				
				for(int i=0;i<Monster.Length;i++){
					bool isTemplate=false;
					
					GameObject[] templates = GameObject.FindGameObjectsWithTag("dec_par");
					for(int ii=0;ii<templates.Length;ii++){
						if(Monster[i].name == templates[ii].name) isTemplate=true;
					}
					if(!isTemplate){
						if(dz>0){
							if(Monster[i].transform.position.z < z2-2*halfSize){
								Destroy(Monster[i]);
							}
						}
						else if(dz<0){
							if( Monster[i].transform.position.z > z1+2*halfSize){
								Destroy(Monster[i]);
							}
						}
					}
				}
				
				if(dz>0) z1 = z2-2*halfSize;
				else z2 = z1+2*halfSize;
				
				
				
				// Every object tagged Enemy, Player, decor, Perl or plane1 moves by (-dx, 0, -dz),
				// so coordinates stay near the origin and the bounds can return to ±halfSize.
				Normalize("Enemy",dx,dz);
				Normalize("Player",dx,dz);
				Normalize("decor",dx,dz);
				Normalize("Perl",dx,dz);
				
				Normalize("plane1",dx,dz);
				
					
				x1 = -halfSize;
				x2 = halfSize;
				z1 = -halfSize;
				z2 = halfSize;
				
				dx=0;
				dz=0;
				
			}
		
	}
	
	/// <summary>
	/// Scatters copies over the current bounds in cells dxx wide, x outer and z inner. Each copy
	/// gets a random yaw, an offset inside its cell and a scale factor between minscale and
	/// maxscale. progress caps the whole call at numline copies.
	/// </summary>
	void StandObject(int numline, GameObject obj, float minscale, float maxscale, float dxx){
		
		int progress=0;
		float diap=0;
		
		Quaternion t = Quaternion.identity;
		GameObject q;
		float scale;
		// With halfSize 70 and dxx 20, diap is 49, so a cell spawns with chance 17/49 for Perl and
		// 6/49 for decor. For enemies, dxx 100 gives 1.96, which is below numline+1 = 2, so the
		// first cell always spawns.
		diap = (2*halfSize/dxx)*(2*halfSize/dxx);
		
		if(startset){
			numline /= progr;
			diap = -progr+diap/progr;
		}
		
			for(float x = x1;  x< x2; x+= dxx){
				for(float z = z1;z < z2; z+=dxx){
					if(progress < numline && Random.Range(0,diap)<numline+1){
						t.eulerAngles = new Vector3(obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
						
						// Offsets take the sign of a delta as Mathf.Abs(d)/d. A delta is divided
						// only when it is nonzero, since 0/0 would give a NaN position. When dz is
						// 0, neither offset is signed.
						if(dz==0){
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f),spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)),t);
						}
						else if(dx!=0){
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz),t);
						}
						else{
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f),spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz),t);
						}
						scale = Random.Range(minscale,maxscale);
						q.transform.localScale = q.transform.localScale * scale;
						// The appended coordinates make copy names differ from template names,
						// which the checks in Update rely on; all Perl copies are then renamed
						// "Perl".
						q.name = obj.name+(int)q.transform.position.x+" "+(int)q.transform.position.z;
						
						if(q.tag == "perl_par") q.name = "Perl";
						if(q.tag == "dec_par"){ q.tag = "decor";}
						if(q.tag == "enemy_par"){ q.tag = "Enemy";}
						if(q.tag == "perl_par"){ q.tag = "Perl";}
						
						
						progress++;
					}
				}
			}
			progress = 0;
	}
	
	
	
	
	/// <summary>
	/// Casts down from y = 0.8, just above the tile height h; reaching another plane1 tile makes it
	/// "Plane" and rearranges the neighbours.
	/// </summary>
	void GetPlane(){
		
		float x = transform.position.x;
		float z = transform.position.z;
		
		Ray ray = new Ray(new Vector3(x, 0.8f,z), Vector3.down);
		
		
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit))
		{
			
			
			
			if(hit.collider.tag == "plane1" && curr_plane!=hit.collider.name){
			
			// Renaming through Plane_TEMP swaps the old and new tiles' names. curr_plane only
			// carries the hit name in between and ends as "Plane" again.
			GameObject.Find("Plane").transform.name="Plane_TEMP";
			
			curr_plane = hit.collider.name;
			GameObject.Find(hit.collider.name).transform.name="Plane";//имя тек. плитки
			GameObject.Find("Plane_TEMP").transform.name = curr_plane;
			curr_plane = "Plane";
			
			int num=-1;
			
			// The layout is mirrored, 1 with 3 and 2 with 4; while set is still 0, num stays -1
			// and Set does nothing.
			if(set == 1)num=3;
			if(set == 2)num=4;
			if(set == 3)num=1;
			if(set == 4)num=2;
			
			Set(num);
			
			}
		}
	}
	
	/// <summary>
	/// TerrY gets the hit height when the ray from y = 1000 first hits ground2, 10000 when it first
	/// hits anything else, and is left unchanged when nothing is hit.
	/// </summary>
	void GetHeight(float x, float z){
		Ray ray = new Ray(new Vector3(x, 1000,z), Vector3.down);
		
		
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit))
		{
			if(hit.collider!=null && hit.collider.name == "ground2"){
				TerrY = hit.point.y;
			}
			else
				TerrY = 10000;
		}
	}
/// <summary>
/// Works like StandObject but loops z outer, x inner, runs only when the z range is deeper than one
/// cell, and names copies with untruncated positions.
/// </summary>
void StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx){
		
		int progress=0;
		float diap=0;
		
		Quaternion t = Quaternion.identity;
		GameObject q;
		float scale;
		diap = (2*halfSize/dxx)*(2*halfSize/dxx);
		
		
		if(startset){
			numline /= progr;
			diap = -progr+diap/progr;
		}
		
		if(z2-z1>dxx){
		
		for(float z = z1;z < z2; z+=dxx){
			for(float x = x1;  x< x2; x+= dxx){
				if(progress < numline && Random.Range(0,diap)<numline+1){
									t.eulerAngles = new Vector3(obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
						// When dx is 0, neither offset is signed; when dz is 0, only x is signed.
						if(dx==0){
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f),spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)),t);
						}
						else if(dz!=0){
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz),t);
						}
						else{
							q = (GameObject)Instantiate(obj, new Vector3(x+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,spawnY,z+Random.Range(0.1f*dxx,dxx*0.9f)),t);
						}
						scale = Random.Range(minscale,maxscale);
						q.transform.localScale = q.transform.localScale * scale;
						q.name = obj.name+q.transform.position.x+" "+q.transform.position.z;
						if(q.tag == "perl_par") q.name = "Perl";
						if(q.tag == "dec_par"){ q.tag = "decor";}
						if(q.tag == "enemy_par"){ q.tag = "Enemy";}
						if(q.tag == "perl_par"){ q.tag = "Perl";}
						progress++;
				}
			}
			
		}
		}
		progress = 0;
	}
	void Normalize(string obj_name, float dx, float dz){
		Monster = GameObject.FindGameObjectsWithTag(obj_name);
		for(int i=0;i<Monster.Length;i++){
			Monster[i].transform.position-=new Vector3(dx,0,dz);
		}
	}
	/// <summary>
	/// spawnY is set before each group because the placement methods read it. num 2 selects
	/// StandObject2, and any other value selects StandObject.
	/// </summary>
	void InitiateObj(int num){
		GameObject[] enem = GameObject.FindGameObjectsWithTag("Enemy");
		
		// Enemies are added only while fewer than 3 Enemy-tagged objects exist.
		if(enem.Length<3){
		GameObject [] gm = GameObject.FindGameObjectsWithTag("enemy_par");
		spawnY=2.7f;
		for(int j=0;j<gm.Length;j++){
			if(num == 2){
				
				if(startset)
					StandObject2(1,gm[j],0.8f,1.5f,100);
				else
					StandObject2(1, gm[j],0.8f,1.5f,100);
			}
			else
				StandObject(1,gm[j],0.8f,1.5f,100);//num,obj,minscale,maxscale,dx
		}
		}
		
		
		
		spawnY=3.7f;
		GameObject [] gp = GameObject.FindGameObjectsWithTag("perl_par");
		for(int j=0;j<gp.Length;j++){
			if(num == 2){
				StandObject2(16,gp[j],1,1,20);
				}
			else
				StandObject(16,gp[j],1,1,20);//num,obj,minscale,maxscale,dx
		}
		 
		spawnY=0.7f;
		GameObject [] g = GameObject.FindGameObjectsWithTag("dec_par");
		for(int j=0;j<g.Length;j++){
			if(num == 2){StandObject2(decorPerLine,g[j],1,2,20);}
			else
			StandObject(decorPerLine,g[j],1,2,20);//num,obj,minscale,maxscale,dx
		}
	}
}
