/*
 * Shows the mean frame rate on a GUIText after each updateInterval, colours it red, yellow or
 * green by value, and appends a running count of intervals that fell below 15 FPS.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.2f;
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	private int cnt=0;

	private void Start()
	{
		if (!GetComponent<GUIText>())
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;  
	}
	
	private void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums the instantaneous rate per frame, scaled by timeScale, and averages it over the
		// frames. For example, deltaTime 0.02 at scale 1 adds 50 each frame, giving an average of
		// 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			
			if (fps<10)
				GetComponent<GUIText>().material.color = Color.red;
			else if (fps<30)
				GetComponent<GUIText>().material.color = Color.yellow;
			else
				GetComponent<GUIText>().material.color = Color.green;
			
			timeleft = updateInterval;
			if (fps<15) cnt++;
			GetComponent<GUIText>().text = format +" : "+cnt;
			accum = 0.0F;
			frames = 0;
		}
	}
}
