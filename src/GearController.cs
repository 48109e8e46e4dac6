/*
 * Places this object at a random point inside the rectangle x -13 to 13, y -7.7 to 9.5, at depth z
 * 5, when it starts. Every frame after that it pins z back to 5 and clamps x and y back into the
 * same rectangle, so anything that moves it can't carry it outside.
 */
using UnityEngine;
using System;

public class GearController : MonoBehaviour
{
  	public virtual void Start()
  	{
		Vector3 position = transform.position;
		position.x = UnityEngine.Random.Range(-13f, 13f);
		transform.position = position;
    	
		// Each axis is read back from the transform before it is written, so the random x set just
		// above is kept.
		Vector3 positionY = transform.position;
		positionY.y = UnityEngine.Random.Range(-7.7f, 9.5f);
		transform.position = positionY;
		
		Vector3 positionZ = transform.position;
		positionZ.z = 5;
		transform.position = positionZ;
  	}
  	
  	public virtual void Update()
  	{
		Vector3 position = transform.position;
		position.z = 5;
		transform.position = position;
		
    	// An overshoot is snapped to the edge, so a y of 10.2 becomes 9.5.
    	if(transform.position.y >= 9.5f)
    	{
			Vector3 topPosition = transform.position;
			topPosition.y = 9.5f;
			transform.position = topPosition;
    	}
    	
    	if(transform.position.y <= -7.7f)
    	{
			Vector3 bottomPosition = transform.position;
			bottomPosition.y = -7.7f;
			transform.position = bottomPosition;
    	}    	
    	
    	if(transform.position.x <= - 13)
    	{
			Vector3 leftPosition = transform.position;
			leftPosition.x = - 13;
			transform.position = leftPosition;
    	}
    	
    	if(transform.position.x >= 13)
    	{
			Vector3 rightPosition = transform.position;
			rightPosition.x = 13;
			transform.position = rightPosition;
    	}
  	}
  	
  	public virtual void Main()
  	{
  	}
}
