using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SlideShow : MonoBehaviour
{
    public Image img ; // Image object to display the KeyText
    public float changeSlidetimer; //time for text to stay on for to for one slide
    public Sprite[] sprites; // Sprites or the tip text
    
    private int i;
    
    void Start()
    {
        //Disadble the image at start
        img.enabled = false;
    }
    
  
    //Function called when game is won to display appropriate tips
    public void StartSlideShow(){
        //Call Show after 0.1 seconds, then repeatedly every changeSlidetimer seconds
        InvokeRepeating("Show", 0.1f, changeSlidetimer);
    }
    
    //Shows the sprites one at a time in the image slot
    //Cross fades one sprite with the next one at a specific time interval using coroutine
    private void Show(){
        img.enabled = true; //Turn on the slide
        
        //If it ends at the last sprite stop diplaying any sprites
        if(i == sprites.Length){
            CancelInvoke();
            return;
        }
        
        //Change the image of the slide from one to another every couple of second
        img.overrideSprite = sprites[i];
        //Cross the slides
        img.CrossFadeAlpha(0f, 0f, true);
        // Alpha is snapped to 0 first, so each new sprite fades in over 2 seconds.
        img.CrossFadeAlpha(1f, 2f, true);
        // The coroutine starts before i++, so its check after 4 seconds sees the next index.
        StartCoroutine("Slide");
        
        i++;
    }
    
    //Uses wait for seconds with coroutine to wait for 4 seconds after replacing previous text inside slide
    private IEnumerator Slide(){
        yield return new WaitForSeconds(4f);
        //If end of array of sprites is not reached cross fade the sprite to 0 opaqueness
        if(i != sprites.Length){
            img.CrossFadeAlpha(0f,2f, true);
        }
        yield return new WaitForSeconds(.1f);
    }
    
    public void Restart(){
        img.enabled = false;
        CancelInvoke();
        StopAllCoroutines();
        // Reset so the next StartSlideShow begins at the first sprite.
        i= 0;
    }
}
