using UnityEngine;

public class Level16Cube : MonoBehaviour {

    public static int a;

	// Use this for initialization
	void Start () {
        a = 0;
	}

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            a = 1;
            // Disabling the collider makes this fire once per load, so a stays 1.
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
