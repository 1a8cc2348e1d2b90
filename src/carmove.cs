using UnityEngine;

public class carmove : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        // Scaling by deltaTime gives 50 degrees per second about Y, whatever the frame rate.
        this.gameObject.transform.Rotate (new Vector3 (0, 50 * Time.deltaTime, 0));
    }
}
