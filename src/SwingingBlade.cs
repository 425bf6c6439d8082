using UnityEngine;

public class SwingingBlade : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
    /// <summary>
    /// Empty physics step; the swing comes from elsewhere, such as an animation.
    /// </summary>
    void FixedUpdate()
    {
    }
}
