/*
 * Shows an instructions screen over a backdrop scaled to fill the screen, with a Quit button back
 * to MainMenu and a second button drawn with the skin's explication style. Start hides the system
 * cursor, and a cursor texture is drawn at the mouse instead.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class HOwToPlay : MonoBehaviour {

	public GUISkin gSkin;
	public Texture2D backdrop;
	public Rect startRect;
	public Rect startRect2;
	
	public Texture2D image;

	private Vector2 originalSize;
	private Vector2 originalCenter;
	private Vector2 screenSize;
	private Vector2 screenCenter;
	private Vector3 scale;

		// Crosshair variables

		public Texture2D yourCursor;//your cursor file
		public int cursorSizeX = 50;
		public int cursorSizeY = 50;

public void Start(){
	Screen.showCursor = false;
	
}

public void SetGuiMatrix( float offsetX , float offsetY ) {
	
 GUI.matrix = Matrix4x4.TRS( new Vector3(offsetX + screenCenter.x , offsetY + screenCenter.y , 0 ) , Quaternion.identity , scale );
	
}

/// <summary>
/// Recomputed on every OnGUI call, so a change of resolution takes effect on the next pass; the
/// origin is the screen centre and the units are backdrop pixels.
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

     
                    if (GUI.Button (startRect, "Quit")) Application.LoadLevel("MainMenu");
                    if (GUI.Button (startRect2,"", "explication")) 
                    {
						}
                 
	
	
	// Drawn last so it sits above the buttons; integer halving centres a 50-unit cursor 25 units
	// off the pointer, and its size scales with the GUI matrix.
	GUI.DrawTexture(new Rect(Event.current.mousePosition.x - cursorSizeX / 2, Event.current.mousePosition.y - cursorSizeY / 2, cursorSizeX, cursorSizeY), yourCursor);
	}
}
