/*
 * Toggles a green laser magic state. MagicOn and MagicOff only set a flag, and Update applies it
 * every frame to the Animator's "Magic" bool and to whether the laser effect is active.
 */
using UnityEngine;

public class GreenLantern : MonoBehaviour {

    private bool DoingMagic;
    public GameObject GreenLaserEffect;

	// Use this for initialization
	void Start () {
        DoingMagic = false;
	}
	
	// Update is called once per frame
	void Update () {
	    if(DoingMagic)
        {
            GetComponent<Animator>().SetBool("Magic", true);
            GreenLaserEffect.SetActive(true);
        }
        if(!DoingMagic)
        {
            GetComponent<Animator>().SetBool("Magic", false);
            GreenLaserEffect.SetActive(false);
        }
	}


    public void MagicOn()
    {
        DoingMagic = true;
    }
    public void MagicOff()
    {
        DoingMagic= false;
    }
}
