using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    private int score;
    
    public UIManager uim;
    
    // Increase score by scoreValue
    public void IncrementScore(int scoreValue){
        
        //Increase score
        score += scoreValue;
        //Send score to UIManager to display score text
        uim.DisplayScore(score);
        
    }
    
    public void Restart(){
        score = 0;
        // Pushes the 0 to the display right away rather than waiting for the next pickup.
        uim.DisplayScore(score);
    }
    
    
}
