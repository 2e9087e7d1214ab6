using UnityEngine.UI;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    //Panel and Menus GameObject
    public GameObject mainMenu; //Main Menu GameObject
    public GameObject gameOverPanel; // Game Over Panel GameObject
    public GameObject gameWinPanel; //GameWin Panel
    public GameObject hudPanel; // Hud GameObject
   
    public GameManager gm;
    
    public Slider progressBar; // progress bar to display location
    
    public Text scoreText;
    
    private float progress; // track progress
   
    private float traveledDistance; // record traveled distance
    public GameObject player; //player object 
    private Vector3 playerstartPos; //player start position
    
    private MobileInput[] mobileIn; // mobile inputs 
    /// <summary>
    /// Full course length. Progress is the straight-line distance from the start divided by this,
    /// e.g. 168 gives 0.5.
    /// </summary>
    private float dist = 336; // total distance 
    
    // Start is called before the first frame update
    void Start()
    {
        // Find game objects and cache
        player = GameObject.FindGameObjectWithTag("Player");
        // Cached once at Start. Restart resets only the buttons found here.
        mobileIn = FindObjectsOfType<MobileInput>();
        
        // Recorded before any movement, so it is the origin for all progress readings.
        playerstartPos = player.transform.position;
        
        //Start displaying how much distance traveled 
        InvokeRepeating("CalculateFishTravel", 0.2f, 0.8f);
         
         //Display main menu
         MainMenuPanel();
    }
    
    // Displays main menu and turns off all other menus
    public void MainMenuPanel(){
        //Make gameover panel , HUD Panel and GameWin Panel to be hidden
        gameOverPanel.SetActive(false);
        hudPanel.SetActive(false);
        gameWinPanel.SetActive(false);
        
        //Display main menu panel
        mainMenu.SetActive(true);
    }   
    
    // Displays HUD panel and turns off all other menus
    public void HUDPanel(){
        
        //Diable gameover and main menu panel 
        gameOverPanel.SetActive(false);
        hudPanel.SetActive(true);
        mainMenu.SetActive(false);
        gameWinPanel.SetActive(false);
    }
    
    // Displays Game Over panel and turns off all other menus
    public void GameOverPanel(){
        //Diable  main menu panel 
        gameOverPanel.SetActive(true);
        hudPanel.SetActive(false);
        mainMenu.SetActive(false);
        gameWinPanel.SetActive(false);
        
        // Cancel previously invoked calculatefishtravel function
        CancelInvoke();
    }
    
    // Displays GameWin Panel panel and turns off all other menus
    public void GameWin(){
        gameOverPanel.SetActive(false);
        hudPanel.SetActive(false);
        mainMenu.SetActive(false);
        gameWinPanel.SetActive(true);
    }
    
    //Restart game from begining by Restarting all game objects
    public void Restart(){
        //Call restart in game manager
        gm.Restart();
     
        // Start calculating fish position and track progress
        InvokeRepeating("CalculateFishTravel", 0.2f, 0.8f);
        //Display hud panel
        
        HUDPanel();
        
        //Game start is true is making the player to be able to move
        gm.gameStart = true;
        //Reset mobile inputs
        for(int i =0; i < mobileIn.Length; i++){
            // Clears held buttons so the fish does not carry speed into the new round.
            mobileIn[i].Restart();
        }
    }
    
    //Set game start to true to able to play the game
    public void Play(){
       // Unlike Restart, this does not reset any objects. It only lets movement begin.
       gm.gameStart = true;
       HUDPanel();
     
    }
    
    //Display Scores through score text
    public void DisplayScore(int score){
        scoreText.text = "Score :"+score.ToString(); 
    }
    
    //Display progress bar
    private void ProgressBar(){
        //Calculate player position in the map
        progressBar.value = traveledDistance/dist;
    }
    
    //Track distance traveled
    private void CalculateFishTravel(){
        //calculate traveled by getting the distane between traveled position and start position
        traveledDistance = Vector3.Distance(player.transform.position, playerstartPos);
        ProgressBar();
    }
}
