/*
 * Moves a meteor back and forth along one axis inside the play rectangle at depth z 5. Start picks
 * a random spawn point, a speed and one direction flag. Update flips the flags at each edge, aims
 * pos just past that edge, and steps toward it at speed units per second.
 */
using UnityEngine;
using System;

public class MeteorController : MonoBehaviour
{
  	public float speed = 0;
  	public float spacing = 0.3f;
    public Vector3 pos;
    public bool up = false;
    public bool down = false;
    public bool left = false;
    public bool right = false;
    
  	public virtual void Start()
  	{
		pos.x = UnityEngine.Random.Range(-13f, 13f);

		pos.y = UnityEngine.Random.Range(-7.7f, 9.5f);

		pos.z = 5;
		
		// This is the int overload, so speed is a whole number from 1 to 9, because the upper
		// bound is excluded.
		speed = UnityEngine.Random.Range(1,10);

		transform.position = pos;
		
		// The draw maps 0–1 to up, up to 2 to down, up to 3 to right and the rest to left; a draw
		// of 2.5 gives right.
		float randomNum = UnityEngine.Random.Range(0f, 4f);
		if(randomNum <= 1)
		{
			up = true;
		}
		else if(randomNum <= 2)
		{
			down = true;
		}
		else if(randomNum <= 3)
		{
			right = true;
		}
		else
		{
			left = true;
		}
  	}
  	
  	public virtual void Update()
  	{
    	if(transform.position.y >= 9.5f)
    	{
    		up = false;
    		down = true;
    	}
    	
    	if(transform.position.y <= -7.7f)
    	{
    		up = true;
    		down = false;
    	}    	
    	
    	if(transform.position.x <= - 13)
    	{
    		right = true;
    		left = false;
    	}
    	
    	if(transform.position.x >= 13)
    	{
    		right = false;
    		left = true;
    	}
    	
    	// The target lies beyond the edge (10 against 9.5), so the edge check flips direction
    	// before the target is reached. Only the moving axis of pos changes; the other keeps its
    	// spawn value.
    	if(up)
    	{
    		pos.y = 10;
    	}
    	else if(down)
    	{
    		pos.y = -8;
    	}
    	else if(left)
    	{
    		pos.x = -14;
    	}
    	else
    	{
    		pos.x = 14;
    	}
    	
		Vector3 position = transform.position;
		position.z = 5;
		transform.position = position;
		
		transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
  	}
  	
  	public virtual void Main()
  	{
  	}
}
