/*
 * Runs an animated menu. Each frame it cycles a texture on this object's material. On a left click
 * it casts a ray from the UICamera under the mouse and acts on the name of the object it hit. The
 * screenA and screenC flags track which screen is showing: showScreen sets the flags and enables
 * the matching camera, then change_screen rewrites the sprite names of named UI objects to fit
 * those flags. The unlocked track count, read from GameKing under GameManager, decides which level
 * buttons respond and which lock sprites are cleared, while OnGUI draws score and level labels
 * scaled from a 1280x800 layout.
 */
using UnityEngine;

public class introScreener : MonoBehaviour
{
	/// <summary>
	/// Frames advanced per second of game time in Update; with 10 here and 4 textures the animation
	/// loop repeats every 0.4 seconds.
	/// </summary>
	public int framesPerSecond = 10;
	/// <summary>
	/// Must hold at least one texture, since Update takes the time modulo its length and uses the
	/// result as an index.
	/// </summary>
	public Texture[] frames;
    /// <summary>
    /// 1 while the main menu is active and 0 otherwise; starting at 1 makes the change_screen call
    /// in Start lay out the main menu.
    /// </summary>
    private int screenA = 1;
    /// <summary>
    /// Design resolution that every OnGUI rectangle is written in; rx and ry scale it to the real
    /// screen.
    /// </summary>
    private float native_width = 1280f;
    private float native_height = 800f;
    public GUISkin thisOrangeGUISkin;
    /// <summary>
    /// Horizontal scale from design to screen, for example 1920 / 1280 = 1.5; ry is derived the
    /// same way from the 800 design height.
    /// </summary>
    public float rx;
    public float ry;
    /// <summary>
    /// After showScreen runs, only the camera of the chosen screen stays enabled; before that,
    /// Start only turns camB off.
    /// </summary>
    public Camera camA;
    public Camera camB;
    public Camera camC;
    public Texture2D  playB;
    public Texture2D  scoreB;
    public Texture2D  levelNB;
    public Texture2D  levelAbsent;
    private int screenB;
    public GameObject gameRole;
    /// <summary>
    /// Unlocked track count copied from GameKing once in Start. Level button n responds only when
    /// levels &gt;= n, and on the level screen locks 2 through levels are cleared. It is not read
    /// again afterward, unlike the OnGUI label, which reads tracksUnlocked on every call.
    /// </summary>
    public int levels = 1;
    /// <summary>
    /// 1 while the level-select layout is active; change_screen checks it only when screenA is not
    /// 1.
    /// </summary>
    private int screenC;
    private Rect newInset = new Rect(120f, 650f, 308f, 83f);
    private Rect newInsetBk = new Rect(496f, 650f, 308f, 83f);
    private Rect newInsetBkA = new Rect(880f, 650f, 308f, 83f);
    public Texture2D  quitB;
    public Texture2D  backB;
    /// <summary>
    /// Scratch holders reused by change_screen for every lookup; after it returns, they refer to
    /// the last object it touched.
    /// </summary>
    private GameObject UI_target;
    public UISprite yourSprite;

    void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		camB.enabled = false;
        // A GameManager object with a GameKing in its children must exist in the scene, or these
        // lookups throw before the menu is laid out.
        gameRole = GameObject.Find("GameManager").gameObject;
        levels = gameRole.GetComponentInChildren<GameKing>().tracksUnlocked;

        // screenA starts at 1, so this first call sets the main menu sprites.
        change_screen();  
    }

    void Update () {
        // Worked example with 4 frames: at Time.time 1.25, 1.25 × 10 = 12.5 and 12.5 % 4 = 0.5,
        // which truncates to frame 0; at 1.35, 13.5 % 4 = 1.5 gives frame 1.
        float index = (Time.time * framesPerSecond) % frames.Length;
        renderer.material.mainTexture = frames[(int)index];

        // The UI camera is looked up by name on every frame, and the ray runs from it through the
        // mouse position, so only colliders in that camera's view can be clicked.
        Camera cam = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
        // Only the frame in which the left button goes down counts, and only if the ray hits a
        // collider; the name of the hit transform picks the action.
        if(Input.GetMouseButtonDown(0) && (Physics.Raycast(ray, out hit))) { 
            // Main menu branch, which handles play, more and quit.
            if (screenA == 1) {
               if(hit.transform.name == "play_btn") {
                    // showScreen must run before change_screen, since change_screen reads
                    // screenA and screenC to choose which sprites to show.
                    showScreen(3);
                    change_screen();
                 } 

				// Opens the store search URI and, if OpenURL throws, opens the store web page
				// instead.
				if(hit.transform.name == "more_btn") {

				 try{
						Application.OpenURL("market://search?q=pub:JalbeRex");
				 }
					catch
					{
					 Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
					}
					}


				if(hit.transform.name == "quit_btn") {
				 
					// Quits only from the main menu; on the level screen the same object acts as a
					// back button.
					Application.Quit();
				}

			}
			else {
				// more_btn keeps its sprite on the level screen too, so it opens the same store
				// link here.
				if(hit.transform.name == "more_btn") {

				 try{
						Application.OpenURL("market://search?q=pub:JalbeRex");
				 }
					catch
					{
					 Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
					}


				}

				if(hit.transform.name == "quit_btn") {
					// On this screen the quit_s object shows back_btn, so a click returns to the
					// main menu and restores its sprites.
					showScreen(1);
                    change_screen();
				}
				
				// Each button loads only when at least n tracks are unlocked; with levels = 3,
				// btn4 to btn15 do nothing. Each name matches only one test, so one click selects
				// at most one level.
				if(hit.transform.name == "btn1" && levels >= 1) {
                    level_selected(1);
                }

                if(hit.transform.name == "btn2" && levels >= 2) {
                    level_selected(2);
                }

                if(hit.transform.name == "btn3" && levels >= 3) {
                    level_selected(3);
                }

                if(hit.transform.name == "btn4" && levels >= 4) {
                    level_selected(4);
                }

                if(hit.transform.name == "btn5" && levels >= 5) {
                    level_selected(5);
                }

                if(hit.transform.name == "btn6" && levels >= 6) {
                    level_selected(6);
                }

                if(hit.transform.name == "btn7" && levels >= 7) {
                    level_selected(7);
                }

                if(hit.transform.name == "btn8" && levels >= 8) {
                    level_selected(8);
                }

                if(hit.transform.name == "btn9" && levels >= 9) {
                    level_selected(9);
                }

                if(hit.transform.name == "btn10" && levels >= 10) {
                    level_selected(10);
                }

                if(hit.transform.name == "btn11" && levels >= 11) {
                    level_selected(11);
                }

                if(hit.transform.name == "btn12" && levels >= 12) {
                    level_selected(12);
                }

                if(hit.transform.name == "btn13" && levels >= 13) {
                    level_selected(13);
                }

                if(hit.transform.name == "btn14" && levels >= 14) {
                    level_selected(14);
                }

                if(hit.transform.name == "btn15" && levels >= 15) {
                    level_selected(15);
                }

			}
        } 
    }

    /// <summary>
    /// Sets sprite names on objects found by name, according to the current flags. Each of play_s,
    /// more_s, quit_s, btn1_s to btn15_s and lock2 to lock15 must exist and carry a UISprite, or
    /// the lookup chain throws partway through. If neither flag is 1, nothing changes.
    /// </summary>
    void change_screen(){

        // Main menu layout: the three menu sprites are shown, and every level button and lock is
        // set to the sprite named NONE.
        if(screenA == 1) {
            UI_target = GameObject.Find("play_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "play_btn"; 

            UI_target = GameObject.Find("more_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "more_btn"; 

            UI_target = GameObject.Find("quit_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "quit_btn"; 

            UI_target = GameObject.Find("btn1_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn2_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn3_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn4_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn5_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn6_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn7_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn8_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn9_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn10_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn11_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn12_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn13_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn14_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("btn15_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            // The lock objects start at lock2 because button 1 only needs levels >= 1.
            UI_target = GameObject.Find("lock2");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock3");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock4");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock5");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock6");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock7");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock8");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock9");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock10");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock11");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock12");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock13");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 

            UI_target = GameObject.Find("lock14");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 
            
            UI_target = GameObject.Find("lock15");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE"; 
            
            

        } else if(screenC == 1) {
            // Level-select layout: play_s is set to NONE, quit_s shows back_btn, and each level
            // button shows the sprite of its own name.
            UI_target = GameObject.Find("play_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("more_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "more_btn"; 

            UI_target = GameObject.Find("quit_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "back_btn"; 

            UI_target = GameObject.Find("btn1_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn1"; 

            UI_target = GameObject.Find("btn2_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn2"; 

            UI_target = GameObject.Find("btn3_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn3"; 

            UI_target = GameObject.Find("btn4_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn4"; 

            UI_target = GameObject.Find("btn5_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn5"; 

            UI_target = GameObject.Find("btn6_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn6"; 

            UI_target = GameObject.Find("btn7_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn7"; 

            UI_target = GameObject.Find("btn8_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn8"; 

            UI_target = GameObject.Find("btn9_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn9"; 

            UI_target = GameObject.Find("btn10_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn10"; 

            UI_target = GameObject.Find("btn11_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn11"; 

            UI_target = GameObject.Find("btn12_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn12"; 

            UI_target = GameObject.Find("btn13_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn13"; 

            UI_target = GameObject.Find("btn14_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn14"; 
            
            UI_target = GameObject.Find("btn15_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "btn15"; 
            
             // Every lock is set to lock first, and the loop below clears the unlocked ones. With
             // levels = 3, lock2 and lock3 end as NONE, and lock4 to lock15 keep lock.
             UI_target = GameObject.Find("lock2");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 
            
            UI_target = GameObject.Find("lock3");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock4");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock5");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock6");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock7");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock8");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock9");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock10");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock11");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock12");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock13");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 

            UI_target = GameObject.Find("lock14");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 
            
            UI_target = GameObject.Find("lock15");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "lock"; 
    

            // Uses the same levels >= n test as Update, so a lock is cleared exactly when its
            // button will respond to a click.
            if(levels >= 2) {
                UI_target = GameObject.Find("lock2");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 3) {
                UI_target = GameObject.Find("lock3");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 4) {
                UI_target = GameObject.Find("lock4");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 5) {
                UI_target = GameObject.Find("lock5");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 6) {
                UI_target = GameObject.Find("lock6");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 7) {
                UI_target = GameObject.Find("lock7");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 8) {
                UI_target = GameObject.Find("lock8");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 9) {
                UI_target = GameObject.Find("lock9");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 10) {
                UI_target = GameObject.Find("lock10");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 11) {
                UI_target = GameObject.Find("lock11");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 12) {
                UI_target = GameObject.Find("lock12");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 13) {
                UI_target = GameObject.Find("lock13");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 

            if(levels >= 14) {
                UI_target = GameObject.Find("lock14");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 
            
            if(levels >= 15) {
                UI_target = GameObject.Find("lock15");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "NONE"; 
            } 
        }

    }

    /// <summary>
    /// Sets the scale before the first OnGUI call; OnGUI recomputes it on every call, so later
    /// screen size changes are followed.
    /// </summary>
    void Awake() {
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
    }
    
    void OnGUI () {
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        // Scales all GUI coordinates by rx and ry, so the label placed at x = 1050 lands at 1575
        // on a 1920-pixel-wide screen.
        GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
        GUI.skin = thisOrangeGUISkin;

        // BeginVertical and EndVertical must stay paired on every call, which is why both sit
        // outside the screenA check.
        GUILayout.BeginVertical();
        
        if(screenA == 1) {
         // Score and tracksUnlocked are read from GameKing on every GUI event, so these labels
         // follow live values rather than the levels field.
         GUI.Label(new Rect (30f, 20f, 500f, 200f), "SCORE: " + gameRole.GetComponentInChildren<GameKing>().gameScore);
          GUI.Label(new Rect (1050f, 20f, 1000f, 200f), "lEVEL:" + gameRole.GetComponentInChildren<GameKing>().tracksUnlocked);
        }
        
        GUILayout.EndVertical();
    }

    /// <summary>
    /// The scene index is num + 2, so level 1 loads scene 3 and level 15 loads scene 17.
    /// </summary>
    void level_selected(int num) {
        Application.LoadLevel(num+2);
    }

    /// <summary>
    /// Sets one screen flag to 1, clears the others and enables only that screen's camera; any
    /// value other than 1, 2 or 3 changes nothing. It leaves sprites untouched, so callers follow
    /// it with change_screen.
    /// </summary>
    void showScreen(int b) {

        if(b == 1) {
            screenA = 1;
            screenB = 0;
            screenC = 0;
            camA.enabled = true;
            camB.enabled = false;
            camC.enabled = false;
        } else if(b == 2) {
            screenA = 0;
            screenB = 1;
            screenC = 0;
            camC.enabled = false;
            camB.enabled = true;
            camA.enabled = false;
        } else if(b == 3) {
            screenA = 0;
            screenB = 0;
            screenC = 1;
            camA.enabled = false;
            camB.enabled = false;
            camC.enabled = true;
        }
        
    }
}
