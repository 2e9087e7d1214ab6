using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private SharkMovement sharkMovement;
    private Movement movement;
    private UIManager uim;
    private CameraScript camera;
     private ScoreManager scm;
    private SlideShow ss;
    
    public bool gameStart;
    public List<GameObject> foodItems;
    
    void Start()
    {
        camera = FindObjectOfType<CameraScript>();
        scm = FindObjectOfType<ScoreManager>();
        sharkMovement = FindObjectOfType<SharkMovement>();
        movement = FindObjectOfType<Movement>();
        uim = FindObjectOfType<UIManager>();
        ss = FindObjectOfType<SlideShow>();
        
        //Find all game object with tag name food
        GameObject[] foodGameItems = GameObject.FindGameObjectsWithTag("food");
        
        //For each food item add to the foodItems list
        for(int i =0; i < foodGameItems.Length; i++){
            // Food is gathered at Start while all of it is active, since tag lookup skips inactive
            // objects. The list lets eaten food be reactivated later.
            foodItems.Add (foodGameItems[i]);
        }
     
    }
    
    private void ActivateAllFood(){
        //For each food item in the list foodItems
        foreach(GameObject food in foodItems){
            //if food item is not active set to active
            if(!food.activeSelf){
                food.SetActive(true);
            }
        }
    }
    
    //Call gameOverPanel
    public void GameOver(){
        uim.GameOverPanel();
        
        //Stop game
        gameStart = false;
    }
    
    //Display gameWin panel when game is won
    public void GameWin(){
        // gameStart is cleared so Movement and SharkMovement stop in their next Update.
        gameStart = false;
        uim.GameWin();
        ss.StartSlideShow(); // call slideshow on gamewin
    }
    
    //Restart game
    public void Restart()
    {
        // Resets state only and leaves gameStart alone. UIManager.Restart sets it afterwards.
        ss.Restart();
        sharkMovement.Restart();
        movement.Restart();
        camera.Restart();
        scm.Restart();
        
        // Run last, after the player and shark are back at their start positions.
        ActivateAllFood();
    }
 
}
