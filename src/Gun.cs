using UnityEngine;

public class Gun : MonoBehaviour {
    public Transform StartUp, Bullet;
    Animator Firing;
    public int wait;
    int br=-1;
    int waiter=0;
    bool StartNow=false;
    // Use this for initialization
    void Start () {
        Firing = GetComponentInChildren<Animator>();
        Firing.SetInteger("Shoot", 0);
	}
    private void FixedUpdate()
    {
        // Shooting starts when the bullet sits exactly at StartUp, its reset point.
        if (StartUp.transform.position == Bullet.transform.position)
        {
            Firing.SetInteger("Shoot", 1);
            
            br = 0;
        }
        else if (br == -1)
            Firing.SetInteger("Shoot", 0);
        // Holds the shoot animation for 38 physics steps after a reset, then lets it return to
        // idle.
        if (br == 38)
        {
            br = -1;
        }
        if(br!=-1)
            br++;
    }
}
