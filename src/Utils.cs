using UnityEngine;

public class Utils
{
    /// <summary>
    /// Maps a coordinate on an 800-wide reference layout to screen pixels. On a 1600-wide screen,
    /// 200 gives 400.
    /// </summary>
    public static float getX(float valX)
    {
        // WE NEED A FIX SIZE 800
        float result = valX / 800 * 100;
        return (result / 100) * Screen.width;
    }

    /// <summary>
    /// Same mapping for a 480-high reference. On a 960-high screen, 120 gives 240.
    /// </summary>
    public static float getY(float valY)
    {
        // WE NEED A FIX SIZE Y 480
        float result = valY / 480 * 100;
        return (result / 100) * Screen.height;
    }

    /// <summary>
    /// True only on the frame Escape goes down; on Android this is the back key.
    /// </summary>
    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }



    /*	static function to get the tiled size in percent
	 */
    public static float percX(float valX)
    {
        // WE NEED A FIX SIZE 800
        float result = valX / 800 * 100;
        return (result / 100) * Screen.width;
    }

    /*	static function to get the tiled size in percent
	 */
    public static float percY(float valY)
    {
        // WE NEED A FIX SIZE Y 480
        float result = valY / 480 * 100;
        return (result / 100) * Screen.height;
    }
}
