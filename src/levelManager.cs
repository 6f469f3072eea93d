/*
 * Runs one level: a countdown timer and a life counter that touchCounter lowers, a cycling set of
 * four cameras, and the on-screen HUD and end-of-level panels. Update counts the timer down and
 * freezes the game by setting Time.timeScale to 0 when time or life runs out or when success
 * becomes 1. OnGUI then draws the matching panel and handles its buttons. The level chosen by a
 * button is written to GameKing.level on the GameManager object, and that component is asked to
 * save its values. Scene 2 is then loaded, while the lose panel's menu button loads scene 1
 * directly.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {
public Texture2D damage;
public Texture2D damageA;
public Texture2D damageB;
///score things
public Texture2D damageScore;
public Texture2D clearLevelBG;
public Texture2D timerLevelBG;
public Texture2D damageLevelBG;
public Texture2D starA;
public Texture2D starI;
public Texture2D scoredHigh;

public Texture2D backB;
public Texture2D contB;
public Texture2D menuB;

	private bool scored;
	private int wonstars;
	
public GUISkin thisOrangeGUISkin;
	
//level things
public int success;
public int nexLevel;
public int currentLevel;
	
  private float native_width = 1280;
  private float native_height = 800;  
  public float rx;
  public float ry;
  
  public GameObject gameRole;
  
 public Camera cam1;
 public Camera cam2;
 public Camera cam3;
 public Camera cam4;
 private int triggerCam;
 	
     
     public GUIText camText;
     
/// <summary>
/// The base score; a win adds 100 for every second still left on the timer.
/// </summary>
int score=1000;	
public int seconds=20;
private int minutes;
private int sec;
private int lastSec;
public int touchCountLife=15;
private int seconder;
public GameObject hideA;
public GameObject hideB;
public GameObject hideC;
public GameObject hideD;
public GameObject hideE;
public bool ads_instant;
	
	void awake(){
	 
	}
	
	
	void Start() {
		Time.timeScale = 1;
		ads_instant=false;
		camText = GameObject.Find("cameraTT").guiText;
		gameRole=GameObject.Find("GameManager").gameObject;
		
		cam1.enabled=true;
		cam2.enabled=false;
		cam3.enabled=false;
		cam4.enabled=false;
		
		if(gameRole){
			// Both GameKing fields receive the same value, this level's currentLevel.
			gameRole.GetComponentInChildren<GameKing>().currlevel=currentLevel;
			gameRole.GetComponentInChildren<GameKing>().tracksUnlocked=currentLevel;
		}
		
	   // Whole-second baseline for the countdown in Update.
	   sec   = (int)Time.time;
	   lastSec=sec;
	}
	
	void Update() {
	
		sec   = (int)Time.time;
		// Takes one second off only when the integer time is exactly one more than the last step,
		// while time remains and the level is not won. This freezes at 0 and stops once success is
		// set.
		if(sec==lastSec+1 && seconds>=1 && success==0){
			seconds=seconds-1;
			lastSec=sec;	
		}
		
		// Loss on time or life: five scene objects are hidden and the game is paused.
		if((seconds<=0||touchCountLife<=0) ){
		
		hideA.active=false;
		hideB.active=false;
		hideC.active=false;
		hideD.active=false;
		hideE.active=false;
		
		  // With timeScale at 0, Time.time stops advancing, so the countdown above also stops.
		  Time.timeScale = 0.0F;
		  
		  // ads_instant lets the interstitial and the "housead" prefab be created only once,
		  // although this block runs every frame.
		  if(ads_instant==false){
		  	ads_instant=true;
		  	AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
	        AdmobAd.Instance().LoadInterstitialAd();
	        Instantiate(Resources.Load("housead"));
		  }
		}
		
		
		
		if(success==1){
		hideA.active=false;
		hideB.active=false;
		hideC.active=false;
		hideD.active=false;
		hideE.active=false;
		
		if(ads_instant==false){
		  	ads_instant=true;
		  	AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
	        AdmobAd.Instance().LoadInterstitialAd();
	        Instantiate(Resources.Load("housead"));
		  }
		
		   Time.timeScale = 0.0F;
			
		}
		
		// Advances the active camera one step (1 to 2, 2 to 3, 3 to 4, then 4 back to 1) when
		// cameraTT's text becomes "1". triggerCam blocks further steps until the text returns to
		// "0".
		if(camText.text=="1" && triggerCam==0){
			triggerCam=1;
		  if(triggerCam==1 && cam1.enabled==true){
			
			cam1.enabled=false;
			cam2.enabled=true;
			cam3.enabled=false;
			cam4.enabled=false;
			}else if(triggerCam==1 && cam2.enabled==true){
			
			cam1.enabled=false;
			cam2.enabled=false;
			cam3.enabled=true;
			cam4.enabled=false;
			}else if(triggerCam==1 && cam3.enabled==true){
			
			cam1.enabled=false;
			cam2.enabled=false;
			cam3.enabled=false;
			cam4.enabled=true;
			}else if(triggerCam==1 && cam4.enabled==true){
			
			cam1.enabled=true;
			cam2.enabled=false;
			cam3.enabled=false;
			cam4.enabled=false;
			}
		}
		
		if(camText.text=="0"){
			triggerCam=0;
		}
		
	}
	
	void OnGUI() {
		
		
		// GUI coordinates below are in a 1280x800 layout scaled to the screen. For example, a
		// 1920x1200 screen gives rx and ry of 1.5.
		rx = Screen.width/native_width;
      	ry = Screen.height/native_height;
     
 		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
      	GUI.skin=thisOrangeGUISkin;	
    GUILayout.BeginVertical ();		
		
		if(success==0){
			GUI.DrawTexture (new Rect(20,20,360,224),damageScore);
			// Draws one icon per remaining life point, 50 units apart from x=190. The texture is
			// damage above 4, damageA for 3 or 4, and damageB for 2 or less.
			for(int i=0;i< touchCountLife;i++){
				if(touchCountLife>4){
				GUI.DrawTexture (new Rect(190+(i*50),30,80,40),damage);
				}else if(touchCountLife>2 && touchCountLife<=4){
				GUI.DrawTexture (new Rect(190+(i*50),30,80,40),damageA);
				}else if(touchCountLife<=2){
								GUI.DrawTexture (new Rect(190+(i*50),30,80,40),damageB);
				
				}
			}
			
			//gui timer
				if(seconds>=60){
				// For example, 75 seconds gives minutes 1 and seconder 15, shown as "01:15". 65
				// gives "01:05" through the padded branch below.
				minutes=1;
				seconder=seconds-60;
				}else{
				minutes=0;
				seconder=seconds;
				}
				if(seconder>=10){
				GUI.Label(new Rect (150,70,230,140),"0"+minutes + ":"+ seconder);	
				}
				if(seconder<10){
				GUI.Label(new Rect (150,70,230,140),"0"+minutes + ":0"+ seconder);	
				}
				
				//gui score
				if(score < 1000){
				// Pads the score to five digits, so 1000 shows as "01000". A score of 10000 or
				// more draws no label.
				GUI.Label(new Rect (800,0,330,140),"00"+ score);	
				}
				else if(score >= 1000 && score < 10000){
				GUI.Label(new Rect (800,0,330,140),"0"+ score);	
				}
				
		}else{
			
				// Each button sets GameKing.level, calls SetVariablesStat and restores timeScale
				// to 1 before loading, because timeScale stays at 0 across scene loads.
				if((seconds<0 || touchCountLife<=0)){
					GUI.DrawTexture (new Rect(20,200,795,490),clearLevelBG);
						if(GUI.RepeatButton(new Rect(45,590,308,83),backB)){
					// loader later reads GameKing.level and loads that scene index.
					nexLevel=currentLevel+2;
					gameRole.GetComponentInChildren<GameKing>().level=nexLevel;
					gameRole.GetComponentInChildren<GameKing>().SetVariablesStat();
					Time.timeScale = 1;
				Application.LoadLevel(2);
			}
				if(GUI.RepeatButton(new Rect(500,590,308,83),menuB)){
					nexLevel=1;
					gameRole.GetComponentInChildren<GameKing>().level=nexLevel;
					gameRole.GetComponentInChildren<GameKing>().SetVariablesStat();
					Time.timeScale = 1;
				Application.LoadLevel(2);
			}
			
					
				}else if(success==1){
					  
                       // scored limits the star count, the score bonus and the save to a single
                       // run, although OnGUI runs many times per frame.
                       if(!scored){
                       //calc stars
                       wonstars=touchCountLife/2;
                       // For example, life 15 and 12 seconds left give wonstars 7 and a score of
                       // 1000 + 1200 = 2200.
                       score+= 100*seconds;
                       scored=true;
						gameRole.GetComponentInChildren<GameKing>().scoreHolder=score;
						gameRole.GetComponentInChildren<GameKing>().saveValues();
                       }
                       	
					GUI.DrawTexture (new Rect(20,200,795,490),clearLevelBG);
						
               		// Lights star i while wonstars is greater than i, so a life total of 6 or more
               		// lights all three stars.
               		for(int i=0;i< 3;i++){
						if(wonstars>i){
						GUI.DrawTexture (new Rect(270+(i*110),300,93,93),starA);
						}else{
						GUI.DrawTexture (new Rect(270+(i*110),300,93,93),starI);
						}
					}
					
					
					 GUI.Label(new Rect (350,380,500,200),score+"");	
					 GUI.Label(new Rect (350,455,500,200),score+"");	

					if(GUI.RepeatButton(new Rect(45,590,308,83),backB)){
					nexLevel=currentLevel+2;
					gameRole.GetComponentInChildren<GameKing>().level=nexLevel;
					gameRole.GetComponentInChildren<GameKing>().SetVariablesStat();
					Time.timeScale = 1;
				Application.LoadLevel(2);
			}
			
			if(GUI.RepeatButton(new Rect(500,590,308,83),contB)){
					// Continue targets the scene three past currentLevel, one beyond the back
					// button's currentLevel+2.
					nexLevel=currentLevel+3;
					gameRole.GetComponentInChildren<GameKing>().level=nexLevel;
					gameRole.GetComponentInChildren<GameKing>().SetVariablesStat();
					Time.timeScale = 1;
				Application.LoadLevel(2);
			}	
				     
		}
		
		
		}
	

	
		// Drawn whatever success is, on top of the earlier panels. damageLevelBG is shown when
		// life ran out, timerLevelBG otherwise.
		if(seconds <= 0 || touchCountLife <= 0){
			
			Debug.Log("jumper");
			
			if(touchCountLife<=0){GUI.DrawTexture (new Rect(20,200,795,490),damageLevelBG);}else{
			GUI.DrawTexture (new Rect(20,200,795,490),timerLevelBG);}
			
			if(GUI.RepeatButton(new Rect(45,590,308,83),backB)){
				nexLevel=currentLevel+2;
				gameRole.GetComponentInChildren<GameKing>().level=nexLevel;
				gameRole.GetComponentInChildren<GameKing>().SetVariablesStat();
				Time.timeScale = 1;
				Application.LoadLevel(2);
			}
			if(GUI.RepeatButton(new Rect(500,590,308,83),menuB)){
				
				
				
				Time.timeScale = 1;
				// Unlike the other buttons, this loads scene 1 directly and leaves GameKing.level
				// unchanged.
				Application.LoadLevel(1);
			}
			
		
		}
		
	// Closes the vertical group opened at the start of OnGUI.
	GUILayout.EndVertical ();
	
	}
}
