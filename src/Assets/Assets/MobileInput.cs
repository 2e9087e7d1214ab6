using UnityEngine;
using UnityEngine.EventSystems; 

public class MobileInput : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int negate; //negative and positive values
    public bool click; //true when onPointerDown
    public float x; //store button press float

    public void OnPointerUp(PointerEventData p) //Event called on buttonUp
    {
        //set boolean to false
        click = false;
    }
    
    public void OnPointerDown(PointerEventData p)
    {
        //set boolean click value to true
        click = true;
    }
    
    private void Update() 
    {
        //Gradually increase x
        //If it's greater than 1 stop incrementing
        if(click){
            // While held, x rises by deltaTime each frame, and it falls when released. The last
            // step can overshoot 1 or dip just below 0.
            if (x < 1)
                x += Time.deltaTime;
        
        }
        else if (x > 0)
            x-= Time.deltaTime;
    }
    
    //These three Return x after applying sign
    public float ForwardClick()
    {
       // negate sets the direction, e.g. x 0.5 with negate -1 returns -0.5.
       return (x*negate); 
    }
    
    public float RightClick()
    {
         return (x*negate); 
    }
    
    public float LeftClick()
    {
         return (x*negate); 
    }
    
    public void Restart()
    {
        x = 0f;
        click = false;
    }
}
