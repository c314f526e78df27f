/*
 * Logs to the console when the mouse enters, leaves or presses this object's collider.
 */
using UnityEngine;

public class quiz_over_text : MonoBehaviour 
{
	void OnMouseEnter()
	{
		print("in");
	}
	void OnMouseExit()
	{
		print("out");
	}
	void OnMouseDown()
	{
		print("press");
	}
}
