using UnityEngine;
using UnityEngine.EventSystems; 

public class Movement : MonoBehaviour
{
    public float moveSpeed;
    
    // Location of walls
    private int Left_limit;
    private int Right_limit;
    
    private Animator anim;
    
    private Vector3 startPosition;
    
    private GameManager gm;
    
    public ScoreManager scm ;
    
    public MobileInput forwardMove; //Forward button 
    public MobileInput leftTurn; // turn left
    public MobileInput rightTurn; // turn right
    
    void Start()
    {
        
        anim = GetComponent<Animator>();
        
        scm  = FindObjectOfType<ScoreManager>();
        gm = FindObjectOfType<GameManager>();
        startPosition = transform.position;
    }
    void Update()
    {
        //Move player if game is started
        if(gm.gameStart){
            MoveMobile();
        }
    }
    
    // Move the player without mobile input  - Not in use
    private void Move(){
        float vaxis = Input.GetAxis("Vertical");
        float haxis = Input.GetAxis("Horizontal");
        
        //If the fish is moving downwards do nothing
        if(vaxis<0){
            return;
        }
        
        anim.SetFloat("Move", vaxis);
        
       
        transform.position += Vector3.forward * vaxis * moveSpeed * Time.deltaTime;
        
        //Set similar value for horizonatl movement
        // If the fish's x position is greater that 275 and less that 305 it is in the wall limit
        if(vaxis != 0 && transform.position.x > 275 && transform.position.x < 305){
            transform.position += Vector3.right * haxis * (moveSpeed/2) * Time.deltaTime;
        }
        else if(transform.position.x < 275 || transform.position.x > 305){
            if((transform.position.x) <275){
                transform.position += new Vector3(0.01f,0,0);
            }
            if((transform.position.x) >305){
                transform.position -= new Vector3(0.01f,0,0);
            }
        }
    }
    
    // Move the player object
    private void MoveMobile(){
        
        // Store buttons single click
        // We attach three script on three buttons
        float vaxis = forwardMove.ForwardClick();
        float haxis;
        // The left button wins only when its value is negative, which needs its negate set
        // negative. Otherwise the right button's value is used.
        if(leftTurn.LeftClick() <0){
             haxis = leftTurn.LeftClick();
        }
        else{
             haxis = rightTurn.RightClick();
        }
        
        //If the fish is moving downwards do nothing
        if(vaxis<0){
            // The forward value is negative only if that button's negate is negative. In that case
            // the frame is skipped entirely.
            return;
        }
        
        // Animation wriiten in animator script
        anim.SetFloat("Move", vaxis);
        
        
       
        // Forward speed scales with how long the button has been held, e.g. vaxis 0.5 and
        // moveSpeed 10 give 5 units per second.
        transform.position += Vector3.forward * vaxis * moveSpeed * Time.deltaTime;
        
        //Set similar value for horizonatl movement
        // If the fish's x position is greater that 275 and less that 305 it is in the wall limit
        if(vaxis != 0 && transform.position.x > 275 && transform.position.x < 305){
            // Steering works only while moving forward and strictly between x 275 and 305, at half
            // the forward speed. At exactly 275 or 305 neither branch runs.
            transform.position += Vector3.right * haxis * (moveSpeed/2) * Time.deltaTime;
        }
        else if(transform.position.x < 275 || transform.position.x > 305){
            // Outside the band the fish is nudged back 0.01 units per frame, not scaled by
            // deltaTime, so the return speed depends on frame rate.
            if((transform.position.x) <275){
                transform.position += new Vector3(0.01f,0,0);
            }
            if((transform.position.x) >305){
                transform.position -= new Vector3(0.01f,0,0);
            }
        }
    }
    
    
    // Triggered upon collision of food item and player
    private void OnTriggerEnter(Collider other)
    {
        // If player collides with shark call dead function
        if(other.gameObject.tag == "enemy"){
            // Invoked with zero delay rather than called directly, so Dead runs after this trigger
            // callback returns.
            Invoke("Dead", 0f);
        }
        
        //If player collides with foot item 
        // Deavtivate the food item from scene if food item is seen that means
        // it is not collided - Cosmetic
        //Also increase score by 1 for all food items
        if(other.gameObject.tag == "food"){
            other.gameObject.SetActive(false);
            scm.IncrementScore(1);
        }
        
       //Display GameWin if player collides with Finish wall
       if(other.gameObject.tag == "Finish"){
           // This can run more than once if several Finish triggers are entered.
           gm.GameWin();
        }
    }
    
    //Called when player collides with shark
    private void Dead(){
        //Deactivate the player from scene
        gameObject.SetActive(false);
        //Display gameover screen
        gm.GameOver();
    }
    
    //Its my restart button
    public void Restart()
    {
        //reset the player position and set it to active
        transform.position = startPosition;
        // Repositioned before reactivation, since Dead disables the object and its Update does not
        // run while inactive.
        gameObject.SetActive(true);
        
    }
}
