using UnityEngine;

public class CamerController : MonoBehaviour {
    public GameObject Player;
    public float MaxCameraLeftX;
    public float MaxCameraRightX=100;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Camera follows only X, and stops following once the player leaves the [MaxCameraLeftX,
		// MaxCameraRightX] range.
		if(Player.transform.position.x >= MaxCameraLeftX && Player.transform.position.x <= MaxCameraRightX)
        transform.position = new Vector3(Player.transform.position.x, transform.position.y, transform.position.z);
	}
}
