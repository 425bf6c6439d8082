/*
 * Patrols the child named Creature along x between the child markers Start and End, turning it
 * around each time it passes either one.
 */
using UnityEngine;

public class Creture : MonoBehaviour {
    public float speed=-0.05f;
    Transform StartGO,
        EndGO,
        Creature;
    // Use this for initialization
    void Start () {
        StartGO = transform.Find("Start");
        EndGO = transform.Find("End");
        Creature = transform.Find("Creature");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void FixedUpdate()
    {
        Creature.position = new Vector3(Creature.position.x + speed, Creature.position.y, 0);
        // The check comes after the move, so the creature can pass a marker by one step before
        // turning; a negative speed means moving left.
        if (StartGO.position.x > Creature.position.x || EndGO.position.x < Creature.position.x)
        {
            speed = -speed;
            Creature.Rotate(Vector3.down * 180);
        }
    }
}
