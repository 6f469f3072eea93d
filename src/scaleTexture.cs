/*
 * Halves a GUITexture's pixel inset once on screens 980 pixels wide or narrower.
 */
using UnityEngine;

public class scaleTexture : MonoBehaviour {
 private GUITexture myGUITexture;
 public int textureHeight;
 public int textureWidth;
 public int touched;
 
 
 public float xval;
 public float yval;
 public float widthVal;
 public float HeightVal;
 
 
     void Awake() {
         // Cached in Awake so the texture is set before Start reads its inset.
         myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
     }
     
 
     void Start() {
         xval = myGUITexture.pixelInset.x;
         yval = myGUITexture.pixelInset.y;
         widthVal = myGUITexture.pixelInset.width;
         HeightVal = myGUITexture.pixelInset.height;
     }

 void Update(){

	if(Screen.width<=980 && touched<1){
// For example, an inset of (100, 40, 200, 80) becomes (50, 20, 100, 40). touched stops a second
// halving on later frames.
myGUITexture.pixelInset = new Rect(myGUITexture.pixelInset.x / 2 , myGUITexture.pixelInset.y / 2 , myGUITexture.pixelInset.width / 2, myGUITexture.pixelInset.height / 2);
touched+=1;
}



 }

}
