/*
 * Picks stickers for PainterObj from this panel's buttons and slides the panel. OnSelectSticker
 * looks up a button child by a numbered name and sends its image to the painter, which switches to
 * sticker mode. Move and Update ease the panel like the other boards.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatternBoardHandler : MonoBehaviour
{
	[SerializeField]
	PainterObj			_painterScript;

	Vector2				currPos = Vector2.zero;

	RectTransform		trans;
	Vector2				targetPos;
	float				delay = 0f;
	bool				_isMove = false;

	void Start ()
	{
		trans = gameObject.GetComponent<RectTransform> ();
		currPos = trans.anchoredPosition;
	}
	
	void Update ()
	{
		if (_isMove) {
			delay += Time.deltaTime;
			if (delay < 0.5f) {
				// Twice the distance per second for 0.5 s covers the gap. The else branch snaps to
				// the target.
				trans.anchoredPosition += (targetPos - currPos) * Time.deltaTime * 2f;
			} else {
				delay = 0f;
				currPos = targetPos;
				_isMove = false;
				trans.anchoredPosition = targetPos;
			}
		}
	}

	public void OnSelectSticker(int index)
	{
		// Index 2 looks for the child "Pattern_Btn02". The child's Image sprite is used as the
		// sticker.
		string sname = string.Format ("Pattern_Btn0{0}", index);
		GameObject obj = transform.FindChild (sname).gameObject;
		Sprite sprite = obj.GetComponent<Image> ().sprite;
		_painterScript.SetSticker (sprite);
	}

	public void Move(Vector2 pos)
	{
		targetPos = pos;
		_isMove = true;
	}
}
