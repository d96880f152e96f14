using UnityEngine;

public class FlyCompleteCharacter : MonoBehaviour
{
    public bool flag;
    // Start is called before the first frame update
    void Start()
    {
     flag = false;
     Invoke("StartRising",1);   
    }

    // Update is called once per frame
    void Update()
    {
        if (flag == true)
        {
            // Velocity is overwritten each frame, so after one second the body rises steadily at
            // 10 units per second.
            GetComponent<Rigidbody>().velocity = new Vector3(0, 10, 0);
        }
    }
    void StartRising()
    {
        flag = true;
    }
}
