/*
 * Moves the child named Platform back and forth along x between the child markers Start and End,
 * flipping the sign of speed when it passes either one.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

    Transform StartGO,
        EndGO,
        Platform;
    // Use this for initialization
    float speed = -0.1f;
    void Start () {
        StartGO = transform.Find("Start");
        EndGO = transform.Find("End");
        Platform = transform.Find("Platform");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void FixedUpdate()
    {
        Platform.position = new Vector3(Platform.position.x + speed, Platform.position.y,0);
        // The check follows the move, so the platform can pass a marker by up to 0.1 units before
        // it reverses.
        if (StartGO.position.x > Platform.position.x || EndGO.position.x < Platform.position.x)
            speed = -speed;
    }
}
