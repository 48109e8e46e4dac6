/*
 * Drives the player: holding W, A, S or D nudges a target point pos by spacing each frame, and the
 * transform moves toward it at speed. Releasing a key stops motion. Touching a "meteor" ends the
 * run: it plays a sound, spawns an explosion, moves the player off the play plane, sets lost so
 * input stops, and shows a Menu button. Touching a "gear" plays a sound, re-places the gear,
 * spawns a meteor and raises the score.
 */
using UnityEngine;
using System;

public class MoveCharacter : MonoBehaviour
{
  	public float speed = 0;
  	public float spacing = 0.3f;
    public Vector3 pos;
    public AudioClip catchSFX;
    public AudioClip endSFX;
    public GameObject meteorPrefab;
    public GUIText scoreTxt;
    public int score;
    public GameObject explosion;
    public bool lost;
    
  	public virtual void Start()
  	{
		// The target starts at the current position, so nothing moves until a key is held.
		pos = transform.position;
		
		speed = 10;
  	}
  	
  	public virtual void Update()
  	{
  		if(lost == false)
  		{
	  		if(Input.GetKey(KeyCode.W))
	  		{
	  			speed = 10;
	  			// The bound is checked before the step, so the target can pass it by less than one
	  			// spacing: 7.6 goes to 7.9.
	  			if(pos.y < 7.7f)
	  			{
	  				pos.y += spacing;
	  			}
	  		}
	  		
	  		if(Input.GetKey(KeyCode.S))
	  		{
	  			speed = 10;
	  			if(pos.y > -7.7f)
	  			{
	  				pos.y -= spacing;
	  			}
	  		}
	  		
	  		if(Input.GetKey(KeyCode.A))
	  		{
	  			speed = 10;
	  			if(pos.x > - 13)
	  			{
	  				pos.x -= spacing;
	  			}
	  		}
	  		
	  		if(Input.GetKey(KeyCode.D))
	  		{
	  			speed = 10;
	  			if(pos.x < 13)
	  			{
	  				pos.x += spacing;
	  			}
	  		}
	  		
	  		// On release, speed 0 halts movement and pos resets to the current position. Without
	  		// the reset, the target's lead would be chased on the next key press.
	  		if(Input.GetKeyUp(KeyCode.W))
	  		{
	  			speed = 0;
	  			pos = transform.position;
	  		}
	  		
	  		if(Input.GetKeyUp(KeyCode.S))
	  		{
	  			speed = 0;
	  			pos = transform.position;
	  		}
	  		
	  		if(Input.GetKeyUp(KeyCode.A))
	  		{
	  			speed = 0;
	  			pos = transform.position;
	  		}
	  		
	  		if(Input.GetKeyUp(KeyCode.D))
	  		{
	  			speed = 0;
	  			pos = transform.position;
	  		}
	  		
	  		Vector3 position = transform.position;
	  		position.z = 5;
	  		transform.position = position;

	  		// The player moves at most speed*deltaTime toward pos, about 0.17 per frame at 10
	  		// units per second and 60 fps. That is less than the 0.3 spacing, so the target runs
	  		// ahead while a key is held.
	  		transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
  		}
  	}
  	
  	public virtual void OnCollisionEnter(Collision col)
  	{
  		if(col.gameObject.tag == "meteor")
  		{
  			audio.PlayOneShot(endSFX);
  	
  			//Instantiate explosion
  			Instantiate(explosion, transform.position, Quaternion.identity);
  			
  			// Depth 15 takes the ship off the z 5 plane that gears and meteors are kept on.
  			Vector3 position = transform.position;
  			position.z = 15;
  			transform.position = position;
  			
  			//Lost
  			lost = true;
  		}
  		
  		if(col.gameObject.tag == "gear")
  		{
  			audio.PlayOneShot(catchSFX);
  			
			Vector3 gearPositionX = col.gameObject.transform.position;
			gearPositionX.x = UnityEngine.Random.Range(-13f, 13f);
			col.gameObject.transform.position = gearPositionX;
			
			Vector3 gearPositionY = col.gameObject.transform.position;
			gearPositionY.y = UnityEngine.Random.Range(-7.7f, 9.5f);
			col.gameObject.transform.position = gearPositionY;
			
			Vector3 gearPositionZ = col.gameObject.transform.position;
			gearPositionZ.z = 5;
			col.gameObject.transform.position = gearPositionZ;
			
			// Each catch adds one meteor; its MeteorController Start picks its own spawn point.
			Instantiate(meteorPrefab);
			
			score += 1;
			scoreTxt.text = ("Score: " + score);

  		}
  	}
  	
  	public virtual void OnGUI()
    {
  		int buttonWidth = 300;
    	int buttonHeight = 100;    	
    	
    	if(lost == true)
    	{
    		// The button is centred horizontally, with its top at 80% of the screen height; on a
    		// 1920-wide screen its x is 960 - 150 = 810.
    		if (GUI.Button(new Rect(Screen.width / 2 - (buttonWidth / 2),Screen.height * 0.8f,buttonWidth,buttonHeight), "Menu"))
    	   	{
    	      	Application.LoadLevel("Title");
    	   	}
    	}
    }
    
  	public virtual void Main()
  	{
  	}
}
