/*
 * Runs the drawing scene. Awake spawns the 3D model chosen in the main menu. The Do*Select methods
 * toggle a single DrawingMode, and DoShowBoards lays out the boards to match it. The global flags
 * gvIsPainting and gvIsRotate decide whether touches paint or rotate. The other boards only get
 * Move or Show calls from here, and each of them animates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DrawingSceneHandler : MonoBehaviour
{
	public enum DrawingMode
	{
		NONE = 0,
		COLOR_SELECT,
		PATTERN_SELECT,
		BG_SELECT,
		BRUSH_SELECT,
		OPTION_SELECT
	}

	#region Menus
	[SerializeField]
	ColorBoardHandler		_colorBoard;
	[SerializeField]
	PatternBoardHandler		_patternBoard;
	[SerializeField]
	BGBoardHandler			_BGBoard;
	[SerializeField]
	OptionBoardHandler		_optionBoard;
	[SerializeField]
	BrushPaletteHandler		_brushPalette;
	[SerializeField]
	GameObject				_brushBtn;

	[SerializeField]
	Button					_rotBtn;
	[SerializeField]
	DrawingMode				_mode;
	#endregion

	[SerializeField]
	GameObject 				_obj;
	[SerializeField]
	PainterObj 				_painterScript;

	void Awake ()
	{
		// The main-menu item picks a group and its comma-separated model list, and the sub item
		// picks one name. For example, main 0 and sub 1 give "3dModel/List01_Dino/List01_Brachio".
		string[] modelName = GlobalVariables.gvModelName [GlobalVariables.gvMainMenuItem].Split (',');
		string path = string.Format ("3dModel/{0}/{1}", GlobalVariables.gvGroupName [GlobalVariables.gvMainMenuItem], modelName [GlobalVariables.gvSubMenuItem]);
		_obj = Instantiate (Resources.Load<GameObject> (path));
		// Spawned in Awake so OptionBoardHandler.Start can already fetch it through
		// GetDrawingObject.
		_obj.AddComponent<RotateObject> ();
	}
	
	void Start ()
	{
		GlobalVariables.gvIsPainting = true;
		GlobalVariables.gvIsRotate = false;
	}
	
    void Update ()
    {
		if (Input.GetKeyDown (KeyCode.Escape))
			GoMain ();
	}

	//==============================================================================
	#region Public Functions.
	public GameObject GetDrawingObject()
	{
		return _obj;
	}

	/// <summary>
	/// Slides the colour, pattern and BG boards to x -320, closes the palette and hides the brush
	/// button.
	/// </summary>
	public void HideOtherUI()
	{
		_colorBoard.Move (new Vector2 (-320f, 50f));
		_patternBoard.Move (new Vector2 (-320f, -67f));
		_BGBoard.Move (new Vector2 (-320f, -148f));
		_brushPalette.Show (false);
		_brushBtn.SetActive (false);
	}

	public void ShowOtherUI()
	{
		_colorBoard.Move (new Vector2 (-170f, 50f));
		_patternBoard.Move (new Vector2 (-117f, -67f));
		_BGBoard.Move (new Vector2 (-171f, -148f));
		_optionBoard.Move (new Vector2 (-95, -290));
		_brushBtn.SetActive (true);
	}

	public void GoMain()
	{
		// Clears the painted texture and brush objects before leaving for the main scene.
		_painterScript.ClearRenderTexture ();
		SceneManager.LoadScene ("01_Main");
	}
	
	/// <summary>
	/// Works from the _mode field, which each Do*Select sets just before calling. Entering any
	/// board mode also switches rotation off and resets the rotate button sprite.
	/// </summary>
	public void DoShowBoards (DrawingMode newMode)
	{
		if (GlobalVariables.gvIsRotate) {
			GlobalVariables.gvIsRotate = false;
			_rotBtn.image.sprite = _rotBtn.spriteState.disabledSprite;
		}
		// Base layout for each mode. For the chosen board, the switch below calls Move a second
		// time, and that later target replaces this one.
		if (_mode == DrawingMode.COLOR_SELECT) {
			_colorBoard.Move (new Vector2 (-170f, 50f));
			_patternBoard.Move (new Vector2 (-320f, -67f));
			_BGBoard.Move (new Vector2 (-320f, -148f));
			_optionBoard.Move (new Vector2 (-320f, -290));
		} else if (_mode == DrawingMode.BG_SELECT) {
			_colorBoard.Move (new Vector2 (-170f, 50f));
			_patternBoard.Move (new Vector2 (-117f, -67f));
			_BGBoard.Move (new Vector2 (-171f, -148f));
			_optionBoard.Move (new Vector2 (-95, -290));
		} else if (_mode == DrawingMode.PATTERN_SELECT) {
			_colorBoard.Move (new Vector2 (-170f, 50f));
			_patternBoard.Move (new Vector2 (-117f, -67f));
			_BGBoard.Move (new Vector2 (-320f, -148f));
			_optionBoard.Move (new Vector2 (-320f, -290));
		} else {
			// NONE and BRUSH_SELECT use the full layout.
			ShowOtherUI ();
		}
		
		switch (_mode) {
		case DrawingMode.COLOR_SELECT:
			_colorBoard.Move (new Vector2 (224f, 50f));
			break;
		case DrawingMode.PATTERN_SELECT:
			_patternBoard.Move (new Vector2 (162f, -67f));
			break;
		case DrawingMode.BG_SELECT:
			_BGBoard.Move (new Vector2 (307f, -148f));
			break;
		case DrawingMode.BRUSH_SELECT:
			_brushPalette.Show (true);
			break;
		case DrawingMode.OPTION_SELECT:
			_optionBoard.Move (new Vector2 (180, -290));
			break;
		}
		if (_mode != DrawingMode.BRUSH_SELECT)
			_brushPalette.Show (false);
		// Touches paint only when no board is open.
		if (_mode == DrawingMode.NONE) {
			GlobalVariables.gvIsPainting = true;
		} else {
			GlobalVariables.gvIsPainting = false;
		}
	}

	public void DoBrushSelect ()
	{
		// Pressing the same mode button twice closes it and returns to NONE. Each Do*Select method
		// below follows the same pattern.
		if (_mode == DrawingMode.BRUSH_SELECT) {
			_mode = DrawingMode.NONE;
		} else {
			_mode = DrawingMode.BRUSH_SELECT;
		}
		DoShowBoards (_mode);
	}
	
	public void DoColorSelect ()
	{
		if (_mode == DrawingMode.COLOR_SELECT) {
			_mode = DrawingMode.NONE;
		} else {
			_mode = DrawingMode.COLOR_SELECT;
		}
		DoShowBoards (_mode);
	}
	
	public void DoPatternSelect ()
	{
		if (_mode == DrawingMode.PATTERN_SELECT) {
			_mode = DrawingMode.NONE;
		} else {
			_mode = DrawingMode.PATTERN_SELECT;
		}
		DoShowBoards (_mode);
	}
	
	public void DoBGSelect ()
	{
		if (_mode == DrawingMode.BG_SELECT) {
			_mode = DrawingMode.NONE;
		} else {
			_mode = DrawingMode.BG_SELECT;
		}
		DoShowBoards (_mode);
	}
	
	public void DoOptionSelect ()
	{
		if (_mode == DrawingMode.OPTION_SELECT) {
			_mode = DrawingMode.NONE;
		} else {
			_mode = DrawingMode.OPTION_SELECT;
		}
		DoShowBoards (_mode);
	}
	
	public void DoRotate()
    {
		GlobalVariables.gvIsRotate = !GlobalVariables.gvIsRotate;
		// Painting is always the opposite of rotating after a toggle.
		GlobalVariables.gvIsPainting = !GlobalVariables.gvIsRotate;
		if (GlobalVariables.gvIsRotate == true)
			_rotBtn.image.sprite = _rotBtn.spriteState.pressedSprite;
		else
			_rotBtn.image.sprite = _rotBtn.spriteState.disabledSprite;
	}
	#endregion
}
