using UnityEngine;

public class decor : MonoBehaviour {
	
	// ФУНКЦИЯ УДАЛЕНИЯ ДЕКОРА ПРИ КОЛЛИЗИИ С ДРУГИМИ ОБЪЕКТАМИ
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
	
	void OnTriggerStay(Collider other) 
	{
	 // Если вошел в декодом другой объект, удалить только этот декодом
		    // Если пересечение с декором то наименьший будет удален!
		  if(other.gameObject.name!=this.name && other.gameObject.tag!="plane1" && other.gameObject.tag!="decor"
		  && other.gameObject.tag!="Player"&& other.gameObject.tag!="Enemy") // другой декор проигнорировать!
		  {
		     Destroy(this.gameObject);
		  }
		  
		  else
		 if(other.gameObject.tag=="decor") // декор внутри декора
		 {
		 	if(other.gameObject.transform.localScale.x>this.gameObject.transform.localScale.x || (other.gameObject.transform.localScale.x==this.gameObject.transform.localScale.x && other.gameObject.GetInstanceID()>this.gameObject.GetInstanceID()))
		      {Destroy(this.gameObject);}
		    else
		      {Destroy(other.gameObject);}
		 }
	}
}
