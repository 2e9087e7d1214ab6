using UnityEngine;

public class SharkMovement : MonoBehaviour
{
    public Transform playerPos;
    public Vector3 offSet;
    private Vector3 startPosition;
    
    private GameManager gm;
    void Start()
    {
        //Save the current position of the shark
        startPosition = transform.position;
        // Update reads gm every frame, so a GameManager must exist in the scene.
        gm = FindObjectOfType<GameManager>();
        
    }
    void Update()
    {
        if(gm.gameStart){
            Move();
        }
        
    }
    
    //Moves the shark
    private void Move(){
        float vaxis = Input.GetAxis("Vertical");
        float haxis = Input.GetAxis("Horizontal");
        
        
        // Each frame the shark covers a deltaTime fraction of the remaining gap to player plus
        // offSet, so it trails further behind a faster player.
        transform.position = Vector3.Lerp(transform.position, playerPos.position + offSet, Time.deltaTime);
        
        //If player is moving the move shark horizontally left or right
        if(vaxis != 0){
            // Sideways drift uses the keyboard axes and happens only while vertical input is
            // nonzero.
            transform.position += Vector3.right * haxis * Time.deltaTime;
        }
    }
    
    // Restart the shark by changing the position of it back to the start position
    public void Restart()
    {
        transform.position = startPosition;
    }
}
