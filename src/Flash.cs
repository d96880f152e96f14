/*
 * Switches a character between fast and normal running, and plays a timed lightning ability.
 * RunFast and RunSlow only set a flag. Update applies that flag every frame, setting the motor's
 * free-running speed to 30 or 3 and showing or hiding the run effect. FlashMagic sets the animator
 * bool for 1 second and shows the lightning effect from 0.5 to 2.5 seconds.
 */
using Invector.CharacterController;
using UnityEngine;

public class Flash : MonoBehaviour
{
    public GameObject FlashRunEffect;
    public GameObject FlashLightingEffect;
    bool RunningFast;
    Transform lastPos;
    // Start is called before the first frame update
    void Start()
    {
        RunningFast =false;
    }

    // Update is called once per frame
    void Update()
    {
        if (RunningFast == true)
        {
            GetComponent<vThirdPersonMotor>().freeRunningSpeed = 30;
            FlashRunEffect.SetActive(true);
        }
        if (RunningFast == false)
        {
            GetComponent<vThirdPersonMotor>().freeRunningSpeed = 3;
            FlashRunEffect.SetActive(false);

        }
    }
    public void RunFast()
    {
        RunningFast = true;
    }
    
    public void RunSlow()
    {
        RunningFast = false;
    }
    public void FlashMagic()
    {
        GetComponent<Animator>().SetBool("FlashMagic",true);
        // Invoke finds these methods by their name strings, so renaming a target method makes its
        // timer silently do nothing.
        Invoke("FlashMagicOff",1);
        Invoke("OnLightning",0.5f);
    }
    void OnLightning()
    {
        FlashLightingEffect.SetActive(true);
        Invoke("OffLightning",2);
    }
    void FlashMagicOff()
    {
        GetComponent<Animator>().SetBool("FlashMagic",false);
    }
    void OffLightning()
    {
        FlashLightingEffect.SetActive(false);
    }
}
