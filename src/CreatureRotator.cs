using UnityEngine;

public class CreatureRotator : MonoBehaviour {

    Vector3 rotationEuler;
    // Use this for initialization
    void Start () {
        // Starts the creature turned 180 degrees about Y so it faces the other way.
        rotationEuler = Vector3.down * 180;
        transform.rotation = Quaternion.Euler(rotationEuler);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void FixedUpdate()
    {
    }
}
