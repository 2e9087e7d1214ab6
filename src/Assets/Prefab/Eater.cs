using UnityEngine;

public class Eater : MonoBehaviour
{
    private GameObject deadFood; // Store food game object
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    
    //Trigger upon collision of food and player
    private void OnTriggerEnter(Collider collision)
    {
        //If this food item has a tag of food deactivate from scene
        if(collision.gameObject.tag=="food"){
            // Only the most recently eaten food is remembered, so Restart reactivates just that
            // one.
            deadFood = collision.gameObject;
            //deactivate the food item
            collision.gameObject.SetActive(false);
            
        }
    }
    
    public void Restart()
    {
        //Activate dead food item
        deadFood.SetActive(true);
    }
}
