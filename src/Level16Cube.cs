using UnityEngine;

public class Level16Cube : MonoBehaviour {

    public static int reached;

	// Use this for initialization
	void Start () {
        reached = 0;
	}

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            reached = 1;
            // Disabling the collider makes this fire once per load, so reached stays 1.
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
