/*
 * Sets this object's GUITexture rectangle once at start, choosing it by tag. Each x, y, width and
 * height is a fraction of the current screen size, so the layout scales with resolution. Objects
 * with any other tag keep their existing rectangle.
 */
using UnityEngine;

public class PositionAndDimensionScript : MonoBehaviour {
	
	void Start () {

        if (gameObject.tag == "butelieO2") {
            // On a 1000 by 500 screen this gives x 35, y 430, width 250 and height 25 pixels.
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.035f, Screen.height * 0.86f, Screen.width * 0.25f, Screen.height * 0.05f);
        }

        if (gameObject.tag == "diamantGUI") {
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.72f, Screen.height * 0.845f, Screen.width * 0.25f, Screen.height * 0.001f);
        }

        if (gameObject.tag == "clock") {
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.68f, Screen.height * 0.883f, Screen.width * 0.25f, Screen.height * 0.08f);
        }

        if (gameObject.tag == "scoreGUI") {
            // A negative x factor moves the rectangle left of the object's position, and a width
            // factor above 1 makes it wider than the screen.
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * -0.380f, Screen.height * 0.25f, Screen.width * 1.8f, Screen.height * 0.7f);
        }

        if (gameObject.tag == "abyssGUI") {
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.06f, Screen.height * 0.700f, Screen.width * 0.9f, Screen.height * 0.25f);
        }

     
        if (gameObject.tag == "pauseGUI") {
            transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * -0.145f, Screen.height * 0.25f, Screen.width * 1.3f, Screen.height * 0.5f);
        }

        if (gameObject.tag == "levelGUI") {
        transform.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.23f, Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.3f);
        }
      
	}
}
