/*
 * Draws the main menu over a backdrop scaled to fill the screen and sends each button to a scene:
 * Play loads scene1, Credits and How To Play load scenes of those names, and Quit exits. When
 * isLoading is true, the buttons give way to a label drawn with the mainMenuTitle style. The
 * system cursor is hidden and a texture follows the mouse.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class Main_Menu : MonoBehaviour {

	public GUISkin gSkin;
	public Texture2D backdrop;
	
	public GUIStyle JetDieTextStyle;
	public GUIStyle JetDieShadowStyle;
	
	public float JetDieScale = 1.5f;
	public float JetDieShadowScale = 1.5f;
	
	
	private bool isLoading;

// Button rect thing
public Rect startRect;
public Rect startRect2;
public Rect startRect3;
public Rect startRect4;

			

	// Crosshair variables

	public Texture2D yourCursor;//your cursor file
	public int cursorSizeX = 50;
	public int cursorSizeY = 50;

public void Start(){
	Screen.showCursor = false;
	
}

private Vector2 originalSize;
private Vector2 originalCenter;
private Vector2 screenSize;
private Vector2 screenCenter;
private Vector3 scale;

public void SetGuiMatrix( float offsetX , float offsetY ) {
	
 GUI.matrix = Matrix4x4.TRS( new Vector3(offsetX + screenCenter.x , offsetY + screenCenter.y , 0 ) , Quaternion.identity , scale );
	
}

/// <summary>
/// Scale is set per axis, so a backdrop whose aspect differs from the screen's is stretched; e.g.
/// 1024x768 on 1920x1080 gives x 1.875 and y 1.40625.
/// </summary>
public void SetupGUI() {
  originalSize.x = backdrop.width;
  originalSize.y = backdrop.height;
  originalCenter.x = originalSize.x / 2;
  originalCenter.y = originalSize.y / 2;
  screenSize.x = Screen.width;
  screenSize.y = Screen.height;
  screenCenter.x = screenSize.x / 2;
  screenCenter.y = screenSize.y / 2;
    scale.y = screenSize.y / originalSize.y;
  scale.x = screenSize.x / originalSize.x;
  scale.z = 1;
  
  SetGuiMatrix(0,0);
}



public void OnGUI () {
  
  SetupGUI();
  	
  	GUIStyle st = new GUIStyle();
  	
  	if(gSkin)
  		GUI.skin = gSkin;
  	else
  		Debug.Log("StartMenuGUI: GUI Skin object missing!");

    // Main menu backdrop
    st.normal.background = backdrop;
    GUI.Label (new Rect(-originalCenter.x, -originalCenter.y, originalSize.x, originalSize.y), "", st);
    
    // if main menu is disabled, show loading window
    if(isLoading)
    {
    	GUI.Label (new Rect(0 , -60, 400, 70), "", "mainMenuTitle");
    }
    
    // Show main menu
    else
    {
                if (GUI.Button (startRect, "Play")) Application.LoadLevel("scene1");
                    if (GUI.Button (startRect2, "Credits")) Application.LoadLevel("Credits");
                    if (GUI.Button (startRect3,"How To Play","test")) Application.LoadLevel("How To Play");
         bool webPlayerQuitOption = false;
	// The Quit button is left out on the Windows web player.
	if(Application.platform == RuntimePlatform.WindowsWebPlayer)webPlayerQuitOption = true;                
  if (!webPlayerQuitOption)if (GUI.Button (startRect4, "Quit")) Application.Quit();
	}
	
		// Mouse position and cursor rect share the scaled GUI space, so the texture tracks the
		// pointer at any resolution.
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x - cursorSizeX / 2, Event.current.mousePosition.y - cursorSizeY / 2, cursorSizeX, cursorSizeY), yourCursor);
	}
}
