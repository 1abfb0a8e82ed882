/*
 * Shows a scrolling credits screen. Each GUI pass rescales the GUI so the backdrop fills the
 * screen, then draws the backdrop and a Quit button that loads MainMenu. It then moves the intro
 * lines upward, fading each line by its height. Start sets the scroll offset to startOff.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class Credits : MonoBehaviour {

	public GUISkin gSkin;
	public Texture2D backdrop;
	
	public string[] intro;
	
	public float startOff;
	public int speed = 30;
	
	public float scrollX;

// Button rect thing
public Rect startRect;

private float off;

private Vector2 originalSize;
private Vector2 originalCenter;
private Vector2 screenSize;
private Vector2 screenCenter;
private Vector3 scale;

public void SetGuiMatrix( float offsetX , float offsetY ) {
 GUI.matrix = Matrix4x4.TRS( new Vector3(offsetX + screenCenter.x , offsetY + screenCenter.y , 0 ) , Quaternion.identity , scale );
}

/// <summary>
/// Maps backdrop pixels onto the screen with the screen centre as origin; e.g. a 1024x768 backdrop
/// on a 2048x1536 screen gives scale 2 and origin (1024,768).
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
  scale.x = screenSize.x / originalSize.x;
  scale.y = screenSize.y / originalSize.y;
  scale.z = 1;
  
  SetGuiMatrix(0,0);
}

// Crosshair variables

public Texture2D yourCursor;//your cursor file
public int cursorSizeX = 50;
public int cursorSizeY = 50;

public void Start(){
off = startOff;
Screen.showCursor = true;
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
    

                    if (GUI.Button (startRect, "Quit")) Application.LoadLevel("MainMenu");
    
// Only Repaint moves the offset, since OnGUI also runs for layout and input events in the same
// frame.
if (Event.current.type == EventType.Repaint) off  -= Time.deltaTime * speed;
 for (int i = 0; i < intro.Length; i++) {
float yPos = (i * 20) + off;
// Alpha is 0 at the backdrop top (yPos equal to minus half the height), 1 at yPos 0, and 0 again
// at the bottom; beyond the backdrop it turns negative.
float val = Mathf.Sin( (yPos + (originalCenter.y)) / originalSize.y  * 180 * Mathf.Deg2Rad);

GUI.color = new Color(0.5f, 0.7f, 1, val);
	GUI.Label(new Rect(scrollX, yPos , originalSize.x, 20), intro[i]);
 }
}
}
