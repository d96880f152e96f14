using UnityEngine;
using Invector.CharacterController;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class BatmanFlyWorks : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider obj)
    {
        // Detection depends on the exact object name, so renaming that object in the scene stops
        // this from firing.
        if (obj.gameObject.name == "Arab")
        {
            print("Ho Gaya hai Kam Detection Wala");
        }
    }
}
