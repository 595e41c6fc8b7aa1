/*
 * Moves the player body sideways toward the pointer while it is touched, toggles a shot effect,
 * and forwards a skill call. Nothing moves until the first mouse press sets StartPlayer and
 * Touching_ sets Touching. Outing_ clears Touching, and FixedUpdate then zeroes the velocity.
 */
using UnityEngine;


	[System.Serializable]
	public class Done_Boundary
	{
		/// <summary>
		/// Bounds for the clamp in FixedUpdate; zMin and zMax limit the Rigidbody2D's y.
		/// </summary>
		public float xMin, xMax, zMin, zMax;
	}
public class Done_PlayerController : MonoBehaviour
{

	public bool inBattle;
	
	public float speed;
	public float tilt;
	public Done_Boundary boundary;
	
	private float mousepos;
	private float screen_width;
	private float half_screen_height;
	
	private bool StartPlayer;
	
	public GameObject EF_ELECT_SHOT; 
	
	public int movespeed;
	public bool Touching;
	
	
	void Start ()
	{
		StartPlayer = false;
		
		// Screen size is read only once here, so FixedUpdate does not see later resolution
		// changes.
		screen_width = Screen.width;
		half_screen_height = Screen.height / 2f;
		
		Touching = false;
		
		EF_ELECT_SHOT.SetActive(false);
	}
	void ElectShot_Charged()
	{
		EF_ELECT_SHOT.SetActive(true);
	}
	
	void ElectShot_Shotted()
	{
		EF_ELECT_SHOT.SetActive(false);
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(StartPlayer ==false)
			{
				StartPlayer = true;
			}
		}
		
	}
	
	void FixedUpdate ()
	{
		if( (StartPlayer == true) && (Touching ==true))
		{
				// Maps pointer x onto -movespeed..movespeed: on a 1000-pixel screen, x 750 with
				// movespeed 4 gives 2, and a body at x 0 then gets (2 - 0) * 0.25 = 0.5 times
				// speed.
				mousepos = (Input.mousePosition.x - screen_width * 0.5f) / (screen_width * 0.5f) *movespeed	;
				
				float newManeuver = (mousepos - transform.position.x)*0.25f;
				
	       			Vector3 movement = new Vector3 ( newManeuver, 0.0f, 0.0f);
				
				if(Input.mousePosition.x >= 0 && Input.mousePosition.x <= screen_width && Input.mousePosition.y <=half_screen_height)
				{
					GetComponent<Rigidbody2D>().velocity = movement * speed;
				}
				else
				{ 
					// Only a pointer in the upper half stops the body; a lower-half pointer
					// outside the screen width leaves the last velocity as it was.
					if(Input.mousePosition.y > half_screen_height)
					{
						GetComponent<Rigidbody2D>().velocity = movement * 0.0f;
					}
					
				}
						GetComponent<Rigidbody2D>().position = new Vector2 
							(
	                     
	                       Mathf.Clamp (GetComponent<Rigidbody2D>().position.x, boundary.xMin, boundary.xMax), 
				 		   Mathf.Clamp (GetComponent<Rigidbody2D>().position.y, boundary.zMin, boundary.zMax)
						);
		}
		else
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero; //the move off
		}
	
}
	void OnTriggerEnter( Collider other)
	{
	}
	
	
	private void Outing_() //agent touch
	{
		Touching = false;
		
		
	}
	private void Touching_() //agent touch
	{
		
		Touching = true;
		
		
	}
	
	private void toskill_0()
	{
		if(inBattle == false)
		{
			GameScript_Main.instance.skill0();
		}
		else
		{
			GameScript_Battle_Game.instance.skill0();
		}
	}
	

}
