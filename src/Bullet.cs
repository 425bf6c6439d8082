/*
 * Moves the object straight down by speed each physics step once a start delay has passed, and
 * sends it back to StartGo after Vreme steps, so it falls in a repeating loop.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public int Vreme;
    int steps = 0;
    public float speed;
    public Transform StartGo;
    public int Wait;
    int waiter = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void FixedUpdate()
    {
        // The first Wait steps only count; after that waiter stays equal to Wait and the object
        // moves every step.
        if (waiter == Wait)
        {
            steps++;
            transform.position = new Vector3(transform.position.x, transform.position.y - speed, 0);
            if (steps == Vreme)
            {
                transform.position = StartGo.position;
                steps = 0;
            }
        }
        else {
            waiter++;
        }
    }
}
