using UnityEngine;

public class MultiResGameObject: MonoBehaviour
{
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
 
    /// <summary>
    /// Use this for initialization. This will call always after Awake.
    /// </summary>
    void Start ()
    {
        //Collect all the informations about viewport
        float viewPortWidth = Screen.width;
        float viewPortHeight = Screen.height;
        
        //Save the current scale
        float currentScaleX = transform.localScale.x;
        float currentScaleY = transform.localScale.y;
        
        //Calculate for ratio's
        float newScaleX = currentScaleX * 480 / 800 * viewPortWidth / viewPortHeight;
        // newScaleY is computed but never applied; only the X scale changes.
        float newScaleY = currentScaleY * 800 / 480 * viewPortWidth / viewPortHeight;
        
        //Set the game object scale
        if (MultiresScale)
            transform.localScale = new Vector3(newScaleX, transform.localScale.y, transform.localScale.z);
        
        //Set position
        if (MultiresPosition)
        {
            // X position gets the same factor as X scale, so the layout keeps the 480 by 800
            // proportions.
            float position_x = transform.localPosition.x * 480 / 800 * viewPortWidth / viewPortHeight;
            transform.localPosition = 
                new Vector3(position_x, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
