using UnityEngine;
using System;

/// <summary>
/// Keeps a gear inside the play area on the z = 5 plane; it is moved only by MoveCharacter when
/// collected.
/// </summary>
public class GearController : MonoBehaviour
{
  	public virtual void Start()
  	{
    	// Spawn bounds match the clamp limits in Update: x in [-13, 13], y in [-7.7, 9.5].
    	float xNum = UnityEngine.Random.Range(-13f, 13f);
		Vector3 position = transform.position;
		position.x = xNum;
		transform.position = position;
    	
    	float yNum = UnityEngine.Random.Range(-7.7f, 9.5f);
		Vector3 positionY = transform.position;
		positionY.y = yNum;
		transform.position = positionY;
		
		int z = 5;
		Vector3 positionZ = transform.position;
		positionZ.z = z;
		transform.position = positionZ;
  	}
  	
  	public virtual void Update()
  	{
		// Z is forced back to 5 every frame so the gear stays on the same plane as the player and
		// meteors.
		int z = 5;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
		
    	if(transform.position.y >= 9.5f)
    	{
			float yNum = 9.5f;
			Vector3 topPosition = transform.position;
			topPosition.y = yNum;
			transform.position = topPosition;
    	}
    	
    	if(transform.position.y <= -7.7f)
    	{
			float yNum = -7.7f;
			Vector3 bottomPosition = transform.position;
			bottomPosition.y = yNum;
			transform.position = bottomPosition;
    	}    	
    	
    	// Each edge is clamped separately, so a corner overshoot is corrected on both axes in one
    	// frame.
    	if(transform.position.x <= - 13)
    	{
    		int xNum = - 13;
			Vector3 leftPosition = transform.position;
			leftPosition.x = xNum;
			transform.position = leftPosition;
    	}
    	
    	if(transform.position.x >= 13)
    	{
    		int xNum = 13;
			Vector3 rightPosition = transform.position;
			rightPosition.x = xNum;
			transform.position = rightPosition;
    	}
  	}
  	
  	public virtual void Main()
  	{
  	}
}
