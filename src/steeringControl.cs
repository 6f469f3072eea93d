using UnityEngine;

public class steeringControl : MonoBehaviour {
    private GUITexture myGUITexture;
	
	
	void Awake() {
		myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
	}
    
	void Start () {
	//rect bottomleft
	int x=guiTexture.texture.width;
	
	int h  = Screen.height;
                int w = Screen.width;
                int rw = 1; //desired aspect width
                int rh = 1; //desired aspect height
                int nw;
                int nh;

                // Get the height the game should have with the new aspect ratio
                if (rh <= rw) {
                    nh = h;
                    nw = nh * rh;
                } 
                else {
                    nw = w;
                    nh = nw / rh;
                }
	// An 800-high screen and a 256-wide texture give an inset of 544 by 800.
	myGUITexture.pixelInset = new Rect(0.0F, 0.0F, nw-x, nh); 
	}
}
