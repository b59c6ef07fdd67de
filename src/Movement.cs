/*
 * Moves the player each physics step unless paused: A/D or a touch in the left or right screen
 * third turns it, speed builds toward a cap, S or the middle third brakes, and the object advances
 * along its forward axis. Touching an enemy costs health and starts a blinking spell during which
 * further hits are ignored. Speed, position and the flags are static, so other scripts read and
 * set them directly.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{   // ПЕРЕМЕННЫЕ
    public static float SPEED = 0;
    public static Vector3 POSITION=Vector3.zero;

    private GameObject Player;
    public static bool isVisible=true;
    float invisibleTimer;

	public static bool isMasked=false;
	public static bool isQuickMove=false;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.Find("Player");
		// Static flags keep their values across scene loads, so each new scene starts them over.
		isMasked=false;
		isQuickMove=false;
		isVisible=true;
    }

    void FixedUpdate()
    {           
        if(!Global.isPaused)
        {
            // Rotate
            if (Input.GetKey(KeyCode.A))
            {
                Player.transform.Rotate(new Vector3(0, 1, 0), -2);
            }

            else
                if (Input.GetKey(KeyCode.D))
                {
                    Player.transform.Rotate(new Vector3(0, 1, 0), 2);
                }

            // Touch turning is checked apart from the keys, so a key plus a touch turns 4 degrees
            // in one step.
            if (Input.touches.Length > 0)
            {
                if (Input.touches[0].position.x < UnityEngine.Screen.width / 3)
                {
                    Player.transform.Rotate(new Vector3(0, 1, 0), -2);
                }
            }

            if (Input.touches.Length > 0)
            {
                if (Input.touches[0].position.x > UnityEngine.Screen.width*2/ 3)
                {
                    Player.transform.Rotate(new Vector3(0, 1, 0), 2);
                }
            }

            // Speed gains 0.005 per step up to about 0.2; isQuickMove adds a second 0.005 up to
            // 0.3, and clearing it snaps speed back to 0.2.
            if (SPEED < 0.2f)
            {
                SPEED += 0.005f;
            }
			
			if(isQuickMove && SPEED < 0.3f){
				SPEED += 0.005f;
			}
			
			if(!isQuickMove && SPEED > 0.2f){
				SPEED = 0.2f;
			}

            // Braking takes 0.01 per step down to about -0.03, so the player can back up; with
            // isQuickMove it is applied twice.
            if ((Input.touches.Length > 0 && (Input.touches[0].position.x > UnityEngine.Screen.width / 3 
                                             && Input.touches[0].position.x < UnityEngine.Screen.width*2 / 3)) 
               || Input.GetKey(KeyCode.S))
            {
                if (SPEED > -0.03f)
                {
                    SPEED -= 0.01f;
                }
            }
			
			if(isQuickMove)
			{
				if ((Input.touches.Length > 0 && (Input.touches[0].position.x > UnityEngine.Screen.width / 3 
                                             && Input.touches[0].position.x < UnityEngine.Screen.width*2 / 3)) 
               || Input.GetKey(KeyCode.S))
            {
                if (SPEED > -0.03f)
                {
                    SPEED -= 0.01f;
                }
            }
			}
                        
            Player.transform.position += Player.transform.forward * SPEED;

            // Если не видим!
            if (!isVisible)
            {
                invisibleTimer += 20;
            }
            // At 20 per step, child 0 toggles every 10 steps: hidden while the timer is in
            // (0,200), shown in (200,400), repeating for i = 0, 400, ..., 2000.
            for (int i = 0; i < 11 * 200; i += 200 * 2)
            {
                if (invisibleTimer > i && invisibleTimer < i + 200)
                {
                    Player.transform.GetChild(0).transform.localScale = new Vector3(0, 0, 0);
                }
                if (invisibleTimer > i + 200 && invisibleTimer < i + 200 * 2)
                {
                    Player.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
                }
            }

            // Past 2200 (111 steps) the child is shown and the timer reset; while isMasked,
            // isVisible stays false and blinking restarts.
            if (invisibleTimer > 11 * 200)
            {
                Player.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
				if(!isMasked)
                    isVisible = true;
                invisibleTimer = 0;
            }

            POSITION = Player.transform.position;
        }
    }



    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Only a visible player is hit, so the blinking time works as a hit cooldown.
            if (isVisible)
            {
                isVisible = false;
                SPEED = 0;
                Global.HEALTH--;
                Interface.DAMAGE();
                Destroy(other.gameObject);
            }
        }
    }
}
