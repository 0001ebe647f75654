/*
 * Maps colour buttons to brush colours and slides this panel. OnSelectColor builds a Color from an
 * index, sends it to PainterObj, which also switches the painter back to brush mode, and tells
 * BrushButtonHandler which marker child to show. Move and Update ease the panel toward a target
 * over half a second, the same way the other boards do. Start selects colour 0, so a colour is
 * already set before any painting.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorBoardHandler : MonoBehaviour
{
	[SerializeField]
	PainterObj			_painterScript;
	[SerializeField]
	BrushButtonHandler	_brushBtnScript;
	
	/// <summary>
	/// End point of the last finished slide, and the base for the per-frame step in Update.
	/// </summary>
	Vector2				currPos = Vector2.zero;
	
	RectTransform		trans;
	Vector2				targetPos;
	float				delay = 0f;
	bool				_isMove = false;

	void Start ()
	{
		trans = gameObject.GetComponent<RectTransform> ();
		currPos = trans.anchoredPosition;
		OnSelectColor (0);
	}
	
	void Update ()
	{
		if (_isMove) {
			delay += Time.deltaTime;
			if (delay < 0.5f) {
				// Twice the distance per second for 0.5 s covers the whole gap. The else branch
				// snaps to the exact target.
				trans.anchoredPosition += (targetPos - currPos) * Time.deltaTime * 2f;
			} else {
				delay = 0f;
				currPos = targetPos;
				_isMove = false;
				trans.anchoredPosition = targetPos;
			}
		}
	}
	
	public void OnSelectColor (int i)
	{
		// Stays white for any index outside 0–14.
		Color col = Color.white;
		switch (i) {
		case 0:			// Color Red
			col = new Color (1f, 0f, 0f);
			break;
		case 1:
			// Components are 0–255 values divided by 255 into Unity's 0–1 range: 149f / 255 is
			// about 0.584.
			col = new Color (1f, 149f / 255, 185f / 255);
			break;
		case 2:			// Color Orange
			col = new Color (1f, 94f / 255, 0f);
			break;
		case 3:
			col = new Color (1f, 228f / 255, 0f);
			break;
		case 4:			// Color Green
			col = new Color (29f / 255, 219f / 255, 22f / 255);
			break;
		case 5:
			// 66 / 255f is still float division because the divisor is a float literal, so it does
			// not truncate to 0.
			col = new Color (66 / 255f, 237f / 255, 194f / 255);
			break;
		case 6:			// Color Sky Blue
			col = new Color (0f, 216f / 255, 1f);
			break;
		case 7:
			col = new Color (0f, 84f / 255, 1f);
			break;
		case 8:			// Color Blue
			col = new Color (1f / 255f, 0f, 1f);
			break;
		case 9:
			col = new Color (95f / 255f, 0f, 1f);
			break;
		case 10:			// Color Brown
			col = new Color (153f / 255f, 56f / 255f, 0f / 255f);
			break;
		case 11:                                                // Color Skin
			col = new Color (1f, 193f / 255f, 158f / 255f);
			break;
		case 12:			// Color Gray
			col = new Color (140f / 255f, 140f / 255f, 140f / 255f);
			break;
		case 13:			// Color Black
			col = Color.black;
			break;
		case 14:			// Color White
			col = Color.white;
			break;
		}
		_painterScript.SetBrushColor (col);
		// The same index selects the highlight child, so the colour table and the button's
		// children must stay in the same order.
		_brushBtnScript.OnSetBrushColor (i);
	}
	
	public void Move (Vector2 pos)
	{
		targetPos = pos;
		_isMove = true;
	}
}
