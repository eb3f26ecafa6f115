using UnityEngine;



public class Destroy_Object : MonoBehaviour
{
    // Delay before the object is destroyed
	public float DestroyTimer = 2.0f;

    private void Start()
    {
        

        // The delay counts in seconds from Start, so changing DestroyTimer afterwards does not
        // reschedule the destroy.
        Destroy(gameObject, DestroyTimer);

    }

    // Update is called once per frame
    void Update()
    {

        
    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        

        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        

    }


}
