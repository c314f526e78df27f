using UnityEngine;

public class mouse_over_text : MonoBehaviour 
{

	/// <summary>
	/// Unity calls this when the pointer enters this object's collider.
	/// </summary>
	void OnMouseEnter()    //check if mouse goes to BOX act at focus. 
	{
		print("in");
	}
}
