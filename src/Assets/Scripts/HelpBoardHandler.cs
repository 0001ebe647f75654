/*
 * Shows a help image in Korean or English the first time a scene opens, and hides it for good
 * after a click by setting a global flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpBoardHandler : MonoBehaviour
{
	[SerializeField]
	Sprite[] _helpImages;
	
	void Start ()
	{
		Image img = GetComponent<Image> ();
		if (GlobalVariables.gvIsKorean)
			img.sprite = _helpImages [0];
		else
			img.sprite = _helpImages [1];
		// Hidden straight away if help was already dismissed earlier.
		gameObject.SetActive (!GlobalVariables.gvIsHelpShown);
	}
	
	void Update ()
	{
	}

    void OnMouseDown ()
	{
		// This flag also lets PainterObj start painting.
		GlobalVariables.gvIsHelpShown = true;
		gameObject.SetActive (false);
	}
}
