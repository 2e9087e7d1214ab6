using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public float smothing; // time to smooth the camera movement 
    public Transform fish;
    private Vector3 offset; // offset between camera and player model
    private Vector3 pos;
     
    private void Start()
    {
        // The offset is taken once, so the camera keeps this starting distance from the fish while
        // it follows.
        offset = transform.position - fish.position; // subtract the player position to camera position
        
        // Start position kept so Restart can snap back instead of easing there.
        pos = transform.position;

    }
    private void Update()
    {
        // Update camera position to new position 
        transform.position = Vector3.Lerp(transform.position, fish.position + offset, Time.deltaTime * smothing);
    }

    public void Restart()
    {
        transform.position = pos;
    }
}
