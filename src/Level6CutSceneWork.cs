/*
 * Ends a cutscene five seconds after Start by turning off camera2 and turning on Scene1 and
 * aimImage.
 */
using UnityEngine;

public class Level6CutSceneWork : MonoBehaviour {

    public GameObject camera2, Scene1,aimImage;
   
	// Use this for initialization
	void Start () {
        Invoke("EndCutScene", 5f);
	}

    void EndCutScene()
    {
        camera2.SetActive(false);
        Scene1.SetActive(true);
        aimImage.SetActive(true);
    }
}
