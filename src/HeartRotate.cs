using UnityEngine;

public class HeartRotate : MonoBehaviour {
    public float turnSpeed = 50.0f; //"float" means that the speed can have decimal places
    
    void Start () {
    }

    /// <summary>
    /// Turns the object turnSpeed degrees per second about its Y axis, whatever the frame rate.
    /// </summary>
    void Update () {
        transform.Rotate(Vector2.up, turnSpeed * Time.deltaTime); //Time.deltaTime makes the rotation smooth.
    }
}
