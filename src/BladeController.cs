using UnityEngine;

public class BladeController : MonoBehaviour {
    float speed =100;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void FixedUpdate()
    {
        // Rotates 100 degrees per physics step around Z, so spin rate follows the fixed timestep.
        transform.Rotate(Vector3.forward * speed);
    }
}
