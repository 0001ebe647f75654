/*
 * Paints on the 3D model where the user touches. Each touch that hits a MeshCollider spawns a
 * brush or sticker sprite under _brushList at the UV point. After 101 paints, SaveTexture copies
 * _renderTex into _tex, puts it on _mat, and destroys the sprites. Clear and Fill overwrite _tex
 * directly. Other boards change the colour, size, sticker and mode through the public setters.
 */
using UnityEngine;
using UnityEngine.UI;

public class PainterObj : MonoBehaviour
{
	public enum PaintMode
	{
		BRUSH,
		STICKER
	}

    #region SerializeVariables
    [SerializeField]
	Color _brushColor;
	[SerializeField]
	float _brushSize;
	[SerializeField]
	Transform _brushList;
	[SerializeField]
	RenderTexture _renderTex;
	[SerializeField]
	Material _mat;
	[SerializeField]
	Camera cam2D;
	[SerializeField]
	Sprite _img;
    #endregion

    #region Parameters
    PaintMode _mode;
	/// <summary>
	/// Allocated in Start with _renderTex's size. Clear, Fill and Save all write to it.
	/// </summary>
	Texture2D _tex;       // Using for save image.
	Vector2 _touch;        // Touch position for screen.
	/// <summary>
	/// Counts paint calls, including ones that miss, and triggers a save after 100.
	/// </summary>
	int _brushCount;
    #endregion

    //==============================================================================
    // Init
    //==============================================================================
    void Start ()
	{
		_tex = new Texture2D (_renderTex.width, _renderTex.height, TextureFormat.RGB24, false);
		// _tex must exist first, because ClearRenderTexture writes into it.
		ClearRenderTexture ();
	}

	#region Painting
	void Update ()
	{
		// No painting until the help board has been dismissed at least once.
		if (GlobalVariables.gvIsHelpShown == false) // If HELP is shown, do not paint.
			return;
		if (GlobalVariables.gvIsPainting == false) // If PANEL is shown, do not paint.
			return;
		
		// Held each frame, so dragging paints continuously.
		if (Input.GetMouseButton (0)) {           // Pressed
			_touch.x = Input.mousePosition.x;
			_touch.y = Input.mousePosition.y;
			DoPaint ();
		}

	}

	void DoPaint ()
	{
		_brushCount += 1;
		
		// PRS화면터치 좌표를 2D좌표로 변경
		Vector3 paintp = Vector3.zero;
		
		RaycastHit hit;
		Vector3 screenPos = new Vector3 (_touch.x, _touch.y, 0f);
		Ray ray;
		ray = Camera.main.ScreenPointToRay (screenPos);                      // Camera가 바라보는 쪽으로 Ray 발사
		Debug.DrawRay (screenPos, Camera.main.transform.forward, Color.red);
		// Casts up to 100 units from the main camera.
		if (Physics.Raycast (ray, out hit, 100f)) {                            // Ray 발사 결과 Collision 체크
			MeshCollider meshCollider = hit.collider as MeshCollider;
			// textureCoord is only valid for MeshCollider hits, so any other collider is skipped.
			if (meshCollider != null && meshCollider.sharedMesh != null) {
				Vector2 pixelUV = hit.textureCoord;
				// The UV is offset by the orthographic size: UV (0.5, 0.5) with size 0.5 maps to
				// local (0, 0).
				paintp.x = pixelUV.x - cam2D.orthographicSize;
				paintp.y = pixelUV.y - cam2D.orthographicSize;
				paintp.z = 0f;
				
				GameObject brush = null;
				if (_mode == PaintMode.BRUSH) {
					brush = Instantiate (Resources.Load ("TexturePainter/BrushInstance")) as GameObject;
					brush.GetComponent<SpriteRenderer> ().color = _brushColor;
					brush.transform.localScale = Vector3.one * _brushSize;
					// Alpha is set after this brush is coloured, so it affects the next brush and
					// FillTexture. Size 0.4 gives 0.8. SetBrushColor restores the passed alpha.
					_brushColor.a = _brushSize * 2;
				} else if (_mode == PaintMode.STICKER) {
					brush = Instantiate (Resources.Load ("TexturePainter/StickerInstance")) as GameObject;
					brush.GetComponent<SpriteRenderer> ().sprite = _img;
					// Stickers use a smaller scale: size 0.4 gives 0.02.
					brush.transform.localScale = Vector3.one * _brushSize * 0.05f;           
				}
				brush.transform.parent = _brushList;
				brush.transform.localPosition = paintp;

				// Save
				if (_brushCount > 100) {
					_brushCount = 0;
					SaveTexture ();
					foreach (Transform child in _brushList.transform) {
						GameObject.Destroy (child.gameObject);
					}
				}
			}
		}
	}
	#endregion
	#region Save
	protected void SaveTexture ()
	{
		// ReadPixels reads from the active RenderTexture, so it must be set first and reset to
		// null afterwards.
		RenderTexture.active = _renderTex;
		_tex.ReadPixels (new Rect (0, 0, _renderTex.width, _renderTex.height), 0, 0);
		_tex.Apply ();
		RenderTexture.active = null;
		_mat.mainTexture = _tex;// Sample RenderTexture
	}
	#endregion

	public void SetSticker (Sprite sprite)
	{
		// Sticker mode stays on until SetBrushColor switches back to brush mode.
		_mode = PaintMode.STICKER;
		_img = sprite;
	}

	public void SetBrushColor (Color col)
	{
		_mode = PaintMode.BRUSH;
		_brushColor = col;
	}
	
	public void SetBrushSize (float size)
	{
		_brushSize = size;
	}

	/// <summary>
	/// Destroys pending brush objects and writes white into _tex, not into _renderTex, then shows
	/// _tex on the model.
	/// </summary>
	public void ClearRenderTexture ()
    {
		foreach (Transform child in _brushList.transform) {
			GameObject.Destroy (child.gameObject);
		}
		RenderTexture.active = _renderTex;
		Color[] px = _tex.GetPixels ();
		for (int i = 0; i < px.Length; i++)
			px [i] = Color.white;
		_tex.SetPixels (px);
		_tex.Apply ();
		RenderTexture.active = null;
		_mat.mainTexture = _tex;// Sample RenderTexture
	}

	/// <summary>
	/// Same as ClearRenderTexture, but uses the current brush colour, whose alpha may have been
	/// changed by DoPaint.
	/// </summary>
	public void FillTexture ()
	{
		foreach (Transform child in _brushList.transform) {
			GameObject.Destroy (child.gameObject);
		}
		RenderTexture.active = _renderTex;
		Color[] px = _tex.GetPixels ();
		for (int i = 0; i < px.Length; i++)
			px [i] = _brushColor;
		_tex.SetPixels (px);
		_tex.Apply ();
		RenderTexture.active = null;
		_mat.mainTexture = _tex;// Sample RenderTexture
	}
}
