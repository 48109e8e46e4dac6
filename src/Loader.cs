/*
 * Switches scenes by name: each load method opens one scene (Credits, Instructions, Title or
 * lvl1). Start, Update and Main are empty.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
  	public virtual void Start()
  	{
  	}
  	
  	public virtual void Update()
  	{
  	}
  	
  	public virtual void loadCred()
  	{
  		Application.LoadLevel("Credits");
  	}
  	
  	public virtual void loadInstr()
  	{
  		Application.LoadLevel("Instructions");
  	}
  	
  	public virtual void loadTitle()
  	{
  		Application.LoadLevel("Title");
  	}
  	
  	public virtual void loadLvl1()
  	{
  		Application.LoadLevel("lvl1");
  	}
  	
  	public virtual void Main()
  	{
  	}
}
