/*
 * Runs a paged showcase of a GUI skin in the immediate-mode GUI. OnGUI draws the page chosen by
 * currentScreen under matrix, which puts the origin at the screen centre and rotates by
 * matrixAngle. It then switches to the unrotated overlayMatrix for the title, Prev/Next buttons,
 * page dots and frame bands. Update rebuilds both matrices only when their inputs change, and
 * PageChange resets per-page state after each page turn. Awake must run first, because it sizes
 * screenOffset and may build the frame texture that OnGUI reads.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIFeatures : MonoBehaviour {
	public GUISkin mySkin;
	public GUIStyle myStyle;
	
	public Texture2D logo;
	public Texture2D frame;
	public Color frameColor;
	
	public Texture2D[] bgImgs;
	
	public Matrix4x4 matrix;
	public Matrix4x4 overlayMatrix;
	public float matrixAngle;
	/// <summary>
	/// prevMatrixAngle and prevScreenWidth hold the inputs of the last rebuild, so Update can skip
	/// rebuilding when neither has changed.
	/// </summary>
	private float prevMatrixAngle;
	private int prevScreenWidth;
	/// <summary>
	/// Indexes both screenOffset and screenTitle; Prev and Next stop at 0 and at screenTitle.Length
	/// - 1.
	/// </summary>
	public int currentScreen;
	public Vector2[] screenOffset;
	public String[] screenTitle;
	
	public bool checkbox;
	public bool radiobutton;
	public float soundSlider;
	public float musicSlider;
	public float unnamedSlider;
	public float namedSlider;
	public float onOffSlider;
	public float onOffSlider2;
	public String myString;
	public String myPassword;
	public Vector2 scrollPosition;
	public Rect windowRect;
	/// <summary>
	/// The window rect as first set, used to put the window back after it is closed or when page 3
	/// is entered again.
	/// </summary>
	private Rect windowStartRect;
	public bool showWindow;
	public bool showPopupWindow;
	public float hSlider;
	public int toolbarInt;
	private String[] toolbarStrings;
	/// <summary>
	/// The Time.time at which page 6 was entered; its slideshow and fade both count from here.
	/// </summary>
	public float timeOffset;
	public Vector2 offset;
	
	public GUIFeatures() {
		frameColor = new Color(0.1f, 0.1f, 0.1f, 1);
		matrix = Matrix4x4.identity;
		overlayMatrix = Matrix4x4.identity;
		checkbox = true;
		radiobutton = true;
		soundSlider = 0.5f;
		musicSlider = 0.3f;
		unnamedSlider = 0.75f;
		namedSlider = 0.35f;
		onOffSlider = 1;
		myString = "Username";
		myPassword = "Password";
		scrollPosition = Vector2.zero;
		windowRect = new Rect(-5, -113, 240, 220);
		showWindow = true;
		showPopupWindow = true;
		hSlider = 0.333f;
		toolbarStrings = new String[] {
			"Button 1",
			"Button 2",
			"Button 3"
		};
		offset = Vector2.zero;
	}
	
	public virtual void Awake(){
		// Overwrites any inspector values with one zero vector per title, so every page offset
		// starts at (0,0). OnGUI needs currentScreen below this length, so at least one title must
		// exist.
		screenOffset = new Vector2[screenTitle.Length];
		RecalculateMatrix();
		windowStartRect = windowRect;
		// With no frame texture assigned, this builds a 1x1 texture of frameColor, and DrawTexture
		// stretches it over each band.
		if(!frame)  {
			frame = new Texture2D(1,1);
			var  colorArray = frame.GetPixels();
			for(int i=0;i<colorArray.Length;++i) {
				colorArray[i] = frameColor;
			}
			frame.SetPixels(colorArray);
			// Apply uploads the set pixels; until it is called, the texture does not show
			// frameColor.
			frame.Apply();
		}
	}
	
	public virtual void Update(){
		// Rebuilding only on change avoids recomputing both matrices every frame.
		if(matrixAngle != prevMatrixAngle || prevScreenWidth != Screen.width) 
			RecalculateMatrix();
	}
	
	/// <summary>
	/// Both matrices move the origin to the rounded screen centre, e.g. (400, 300) on 800x600. Only
	/// matrix adds the Z rotation, so overlay controls stay level while pages turn with
	/// matrixAngle.
	/// </summary>
	public virtual void RecalculateMatrix(){
		prevScreenWidth = Screen.width;
		prevMatrixAngle = matrixAngle;
		var  rot = Quaternion.identity;
		overlayMatrix.SetTRS(new Vector3 (Mathf.Round((Screen.width*0.5f)), Mathf.Round((Screen.height*0.5f)), 0), rot, Vector3.one);
		// rot gets its angle only after overlayMatrix is built, which keeps that matrix unrotated.
		rot.eulerAngles = new Vector3(0, 0, matrixAngle);
		matrix.SetTRS(new Vector3 (Mathf.Round((Screen.width*0.5f)), Mathf.Round((Screen.height*0.5f)), 0), rot, Vector3.one);
	}
	
	/// <summary>
	/// Called straight after Prev/Next change currentScreen, while offset still holds the value
	/// OnGUI read for the page being left.
	/// </summary>
	public virtual void PageChange(){
		if(currentScreen == 3) {
			// Entering the window page puts the window back at its start rect, shifted by the
			// offset, which undoes any earlier drag.
			windowRect = new Rect((offset.x+windowStartRect.x), (offset.y+windowStartRect.y), windowStartRect.width, windowStartRect.height);
		} else  if(currentScreen == 6) {
			// Restarts the page-6 slideshow and fade from zero.
			timeOffset = Time.time;
		}
	}
	
	public virtual void OnGUI(){
		GUI.skin = mySkin;
		GUI.matrix = matrix;
		// Page controls below are placed relative to this offset in the rotated, centre-origin
		// space.
		offset = new Vector2(screenOffset[currentScreen].x, screenOffset[currentScreen].y);
		if(currentScreen == 0) {
			GUI.DrawTexture(new Rect (offset.x - (logo.width*0.5f), offset.y - (logo.height*0.5f), logo.width, logo.height), logo);
		} else  if(currentScreen == 1) {
			// The tiny button moves keyboard focus to MyButton, the name that SetNextControlName
			// gives the very next button.
			if(GUI.Button(new Rect (offset.x - 220, offset.y - 98, 140, 28), "Tiny Button", mySkin.GetStyle("ButtonTiny"))) GUI.FocusControl("MyButton");
			GUI.SetNextControlName("MyButton");
			GUI.Button(new Rect (offset.x - 220+150, offset.y - 98, 140, 40), "Button"); 
			GUI.Button(new Rect (offset.x - 220+300, offset.y - 98, 140, 52), "Big Button", mySkin.GetStyle("ButtonBig"));
			checkbox = GUI.Toggle(new Rect (offset.x-220, offset.y-40, 140, 26), checkbox, "Checkbox");
			radiobutton = GUI.Toggle(new Rect (offset.x-220+150, offset.y-40, 170, 26), radiobutton, "Radio Button", mySkin.GetStyle("RadioButton"));
			GUI.Label(new Rect (offset.x - 220, offset.y + 2, 215, 42), "Label");
			GUI.Label(new Rect (offset.x + 5, offset.y + 2, 215, 42), "SliderLabel", mySkin.GetStyle("SliderLabel"));
			// Immediate-mode controls return the edited value every frame, so each is stored back
			// to keep it.
			myString = BlackishGUI.TextFieldWithX(new Rect (offset.x - 220, offset.y + 52, 215, 42), myString);
			myPassword = BlackishGUI.PasswordFieldWithX(new Rect (offset.x + 5, offset.y + 52, 215, 42), myPassword);
		} else  if(currentScreen == 2) {
			onOffSlider = BlackishGUI.OnOffSwitchWithLabel(new Rect (offset.x - 220, offset.y - 98, 215, 42), onOffSlider, "Toggle", mySkin.GetStyle("onOffSlider"), mySkin.GetStyle("onOffSliderThumb"), mySkin.GetStyle("SliderLabel"));
			onOffSlider2 = BlackishGUI.OnOffSwitchWithLabel(new Rect (offset.x + 5, offset.y - 98, 215, 42), onOffSlider2, "Toggle", mySkin.GetStyle("onOffSlider"), mySkin.GetStyle("onOffSliderThumb"), mySkin.GetStyle("SliderLabel"));
			namedSlider = BlackishGUI.HorizontalSliderWithLabel(new Rect (offset.x - 220, offset.y - 48, 440, 42), 150, namedSlider, "Slider", mySkin.GetStyle("musicSlider"), mySkin.GetStyle("onOffSliderThumb"), mySkin.GetStyle("SliderLabel"));
			musicSlider = GUI.HorizontalSlider(new Rect (offset.x - 220, offset.y + 2, 440, 42), musicSlider, 0, 1.0f, mySkin.GetStyle("musicSlider"), mySkin.GetStyle("musicSliderThumb"));
			soundSlider = GUI.HorizontalSlider(new Rect (offset.x - 220, offset.y + 52, 440, 42), soundSlider, 0, 1.0f, mySkin.GetStyle("musicSlider"), mySkin.GetStyle("soundSliderThumb"));
		} else  if(currentScreen == 3) {
			GUI.Box(new Rect (offset.x - 220, offset.y - 98, 215, 190), "Box");
			
			// GUI.Window returns the rect after any drag in DoWindow; storing it keeps the window
			// where the user left it.
			if(showWindow) windowRect = GUI.Window(0, windowRect, DoWindow, "WINDOW");
			else if(GUI.Button(new Rect (offset.x + 35, offset.y - 20, 170, 42), "Show Window"))  {
				windowRect = new Rect((offset.x+windowStartRect.x), (offset.y+windowStartRect.y), windowStartRect.width, windowStartRect.height);
				showWindow = true;
			}
		} else  if(currentScreen == 4) {
			// The popup rect is rebuilt each frame and DoPopup has no DragWindow, so the popup
			// stays fixed; the lambda drops the window ID that DoPopup does not take.
			if(showPopupWindow) GUI.Window(1, new Rect (offset.x - 190, offset.y - 78, 400, 156), windowID => DoPopup(), "This is a popup window!", mySkin.GetStyle("PopupWindow"));
			else if(GUI.Button(new Rect (offset.x - 85, offset.y - 20, 170, 42), "Open Popup")) showPopupWindow = true;
		} else  if(currentScreen == 5) {
			// Widths swing between 240 and 440 as 340 - sin(t)*100, and each row runs a quarter
			// radian later than the one above it.
			soundSlider = GUI.HorizontalSlider(new Rect (offset.x - 220, offset.y - 98, 340 - Mathf.Sin(Time.realtimeSinceStartup)*100, 42), soundSlider, 0, 1.0f, mySkin.GetStyle("musicSlider"), mySkin.GetStyle("soundSliderThumb"));
			onOffSlider = BlackishGUI.OnOffSwitchWithLabel(new Rect (offset.x - 220, offset.y - 48, 340 - Mathf.Sin(Time.realtimeSinceStartup+0.25f)*100, 42), onOffSlider, "Toggle", mySkin.GetStyle("onOffSlider"), mySkin.GetStyle("onOffSliderThumb"), mySkin.GetStyle("SliderLabel"));
			GUI.Button(new Rect (offset.x - 220, offset.y +2, 340 - Mathf.Sin(Time.realtimeSinceStartup+0.5f)*100, 42), "Button"); 
			myPassword = BlackishGUI.PasswordFieldWithX(new Rect (offset.x - 220, offset.y +52, 340 - Mathf.Sin(Time.realtimeSinceStartup+0.75f)*100, 42), myPassword);
		} else  if(currentScreen == 6) {
			// Picks the image: with 3 images at 7 s, Repeat(1.4, 3) - 0.5 = 0.9 rounds to image 1,
			// and the index advances every 5 s.
			var  rate = (-0.5f + Mathf.Repeat((Time.time - timeOffset)*0.2f, bgImgs.Length));
			var  fadeCol = GUI.color;
			// Alpha rises from 0 to 1 over 2.5 s and falls back, so each image change at a 5 s
			// mark happens while alpha is 0.
			fadeCol.a = Mathf.PingPong((Time.time - timeOffset)*0.4f, 1);
			GUI.color = fadeCol;
			GUI.DrawTexture(new Rect (offset.x - 256 , offset.y - 256 , 512, 512), bgImgs[(int)Mathf.Clamp(Mathf.Round(rate), 0, bgImgs.Length)]); 		
			var  fullCol = GUI.color;
			// Full alpha again, so the controls below are not faded along with the image.
			fullCol.a = 1.0f;
			GUI.color = fullCol;
			toolbarInt = GUI.Toolbar(new Rect (offset.x - 220, offset.y - 98, 440, 40), toolbarInt, toolbarStrings);
			namedSlider = BlackishGUI.HorizontalSliderWithLabel(new Rect (offset.x - 220, offset.y - 48, 440, 42), 150, namedSlider, "Slider", mySkin.GetStyle("musicSlider"), mySkin.GetStyle("onOffSliderThumb"), mySkin.GetStyle("SliderLabel"));
			checkbox = GUI.Toggle(new Rect (offset.x-220, offset.y+10, 140, 26), checkbox, "Checkbox");
			radiobutton = GUI.Toggle(new Rect (offset.x-220+145, offset.y+10, 170, 26), radiobutton, "Radio Button", mySkin.GetStyle("RadioButton"));
			hSlider = GUI.HorizontalSlider(new Rect(offset.x - 220 +317, offset.y +14, 120, 26), hSlider, 0.0f, 1.0f);
			myString = BlackishGUI.TextFieldWithX(new Rect (offset.x - 220, offset.y + 52, 215, 42), myString);
			myPassword = BlackishGUI.PasswordFieldWithX(new Rect (offset.x + 5, offset.y + 52, 215, 42), myPassword);
		} else  if(currentScreen == 7) {
			if(GUI.Button(new Rect (offset.x - 220, offset.y + 52, 215, 42), "store.example")) Application.OpenURL("http://store.example");
			GUI.backgroundColor = Color.yellow;
			if(GUI.Button(new Rect (offset.x + 5, offset.y + 52, 215, 42), "Buy GUISkin001")) Application.OpenURL("https://store.example/guiskin001");
			// Resetting to white limits the yellow tint to the buy button.
			GUI.backgroundColor = Color.white;
		}
		// Restores full alpha before the overlay in case a page left GUI.color faded.
		var  col = GUI.color;
		col.a = 1.0f;
		GUI.color = col;
		// The title, navigation and frame use the unrotated matrix, so they stay level whatever
		// matrixAngle is.
		GUI.matrix = overlayMatrix;
		// Header and footer panels span y -420 to -115 and 110 to 430 around the screen centre.
		GUI.Box(new Rect (-300, -420, 600, 305), GUIContent.none);
		GUI.Box(new Rect (-300, 110, 600, 320), GUIContent.none);
		String str;
		if(screenTitle.Length > currentScreen) str = screenTitle[currentScreen];
		else  str = "";
		GUI.Label(new Rect (offset.x - 220, offset.y - 160, 440, 42), str, myStyle);
		// Prev is greyed out on the first page; GUI.enabled goes back to true right after so later
		// controls stay active.
		if(currentScreen <= 0) GUI.enabled = false;
		if(GUI.Button(new Rect (-220, 123, 60, 28), "Prev", mySkin.GetStyle("ButtonTiny"))) {
			currentScreen--;
			PageChange();
		}
		GUI.enabled = true;
		// Next is greyed out on the last titled page, which keeps currentScreen below
		// screenTitle.Length.
		if(currentScreen >= screenTitle.Length -1) GUI.enabled = false;
		if(GUI.Button(new Rect (160, 123, 60, 28), "Next", mySkin.GetStyle("ButtonTiny"))) {
			currentScreen++;
			PageChange();
		}
		GUI.enabled = true;
		// screenOffset.Length equals the title count set in Awake, giving one dot per page.
		BlackishGUI.Dots(new Vector2(0, 138), screenOffset.Length, currentScreen);
		// Except at width 480, four bands cover everything outside the centred 480x320 area: top,
		// bottom, left and right. At 800x600 the top band runs from y -300 to -160 and each side
		// band is 160 wide.
		if(Screen.width != 480) {
			GUI.DrawTexture(new Rect (-Screen.width*0.5f,Screen.height*-0.5f,Screen.width, ((Screen.height*0.5f)-160)), frame);
			GUI.DrawTexture(new Rect (-Screen.width*0.5f,      160,Screen.width, ((Screen.height*0.5f)-160)), frame);
			GUI.DrawTexture(new Rect (-Screen.width*0.5f,     -160,((Screen.width*0.5f)-240), 320), frame);
			GUI.DrawTexture(new Rect (240,     -160,((Screen.width*0.5f)-240), 320), frame);	
		}	
	}
	
	/// <summary>
	/// Runs in window-local coordinates; the X button hides the window until Show Window is
	/// pressed.
	/// </summary>
	public virtual void DoWindow(int windowID){
		if(GUI.Button(new Rect (197,24,30,30), "", GUI.skin.GetStyle("xButton"))) showWindow = false;
		// Content of 350x300 inside a 195x140 view scrolls both ways; scrollPosition carries the
		// position between frames.
		scrollPosition = GUI.BeginScrollView( new Rect(25,55,195,140), scrollPosition, new Rect(0,0,350,300));
		GUI.Box(new Rect (20,100,300,100), "A Box within a ScrollView" );
		GUI.EndScrollView();
		// Called last so the controls above get their clicks first, while the rest of the window
		// works as a drag handle.
		GUI.DragWindow();
	}
	
	public virtual void DoPopup(){
		// Okay hides the popup; page 4 then shows the Open Popup button instead.
		if(GUI.Button(new Rect (140, 96, 120, 42), "Okay")) showPopupWindow = false;
	}
}
