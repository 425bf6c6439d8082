using UnityEngine;

public class CreatureRotator : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Starts the creature turned 180 degrees about Y so it faces the other way.
        transform.rotation = Quaternion.Euler(Vector3.down * 180);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void FixedUpdate()
    {
    }
}
