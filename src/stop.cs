/*
 * Holds newbikecopy.brake true while the mouse is pressed on this object's collider.
 */
using UnityEngine;

public class stop : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
		newbikecopy.brake =true;
	}

	void OnMouseUp()
	{
		 newbikecopy.brake =false;
	}	
}
