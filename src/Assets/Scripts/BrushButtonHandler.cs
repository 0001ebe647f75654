/*
 * Turns brush menu buttons into PainterObj calls, and highlights one child of this object to mark
 * the chosen colour. Start selects the smallest brush, size 0.4.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrushButtonHandler : MonoBehaviour
{
	[SerializeField]
	PainterObj _painterScript;
	
	void Start ()
	{
		OnSelectBrushMenu (0);
	}

	void Update ()
	{
		
	}
	
	public void OnSetBrushColor(int index)
	{
		// Hides every child, then shows only the one at index. ColorBoardHandler passes its colour
		// index here, so child order must match the colour order.
		for (int i = 0; i < transform.childCount; i++) {
			GameObject child = transform.GetChild (i).gameObject;
			child.SetActive (false);
		}
		transform.GetChild (index).gameObject.SetActive (true);
	}
	
	public void OnSelectBrushMenu(int index)
	{
		// Indices 0–2 set the brush scale, 3 floods the texture with the brush colour, and 4
		// resets it to white. Any other index does nothing.
		switch(index) {
		case 0:
			_painterScript.SetBrushSize (0.4f);
			break;
		case 1:
			_painterScript.SetBrushSize (0.7f);
			break;
		case 2:
			_painterScript.SetBrushSize (1f);
			break;
		case 3:			// All Color Fill
			_painterScript.FillTexture ();
			break;
		case 4:			// All Color Clear
			_painterScript.ClearRenderTexture ();
			break;
		}
	}
}
