/*
 * Drives the gun's firing animation from the bullet's position. When the bullet sits exactly at
 * StartUp, Shoot is set to 1 and held while a step counter runs.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
    public Transform StartUp, Bullet;
    Animator Firing;
    public int wait;
    int steps=-1;
    int waiter=0;
    bool StartNow=false;
    // Use this for initialization
    void Start () {
        Firing = GetComponentInChildren<Animator>();
        Firing.SetInteger("Shoot", 0);
	}
    private void FixedUpdate()
    {
        if (StartUp.transform.position == Bullet.transform.position)
        {
            Firing.SetInteger("Shoot", 1);
            
            steps = 0;
        }
        else if (steps == -1)
            Firing.SetInteger("Shoot", 0);
        // A steps value of -1 means idle. After 38 counted steps the counter resets, and the next
        // step sets Shoot back to 0 unless the bullet is at StartUp again.
        if (steps == 38)
        {
            steps = -1;
        }
        if(steps!=-1)
            steps++;
    }
}
