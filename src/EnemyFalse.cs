using UnityEngine;

public class EnemyFalse : MonoBehaviour
{
    public GameObject EnemyTrue;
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
        // Only Player-tagged colliders swap the enemies, and this object deactivates itself, so
        // the swap runs once.
        if (obj.gameObject.tag == "Player")
        {
            EnemyTrue.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

}
