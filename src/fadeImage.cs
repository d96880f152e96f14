using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image alpha by 0.01 each frame, so from 1 it takes about 95 frames to hit 0.05.
/// </summary>
public class fadeImage : MonoBehaviour {
	Image img;
	public bool flag;
	// Use this for initialization
	void Start () 
	{
		flag = true;
	}

	// Update is called once per frame
	void Update () 
	{
		img = GetComponent<Image>();
		Color thiscolor = img.color;
		thiscolor.a -= .01f;
		img.color = thiscolor;
		if(thiscolor.a <= 0.05f && flag )
		{
			gameObject.SetActive(false);
			flag = false;
		}
	}
}
