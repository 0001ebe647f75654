/*
 * Swaps the drawing background and slides this panel on screen. OnSelectBG either loads a numbered
 * sprite from Resources into _bgImage and hides _bgRoom, or clears the sprite and shows _bgRoom
 * again. Move only stores a target, and Update eases the panel toward it over about half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGBoardHandler : MonoBehaviour
{
	//==============================================================================
	[SerializeField]
	SpriteRenderer	_bgImage;
	[SerializeField]
	GameObject		_bgRoom;

	//==============================================================================
	int						_selectedIndex = -1;

	/// <summary>
	/// Where the last finished slide ended. Update measures each step from here, not from the
	/// current position.
	/// </summary>
	Vector2					currPos = Vector2.zero;

	RectTransform			trans;
	Vector2					targetPos;
	float					delay = 0f;
	bool					_isMove = false;
	//==============================================================================
	void Start ()
	{
		trans = gameObject.GetComponent<RectTransform> ();
		currPos = trans.anchoredPosition;
	}
	
	void Update ()
	{
		if(true == _isMove) {
			delay += Time.deltaTime;
			if(delay < 0.5f) {
				// The speed per second is twice the full distance, so 0.5 s of frames covers about
				// all of it. For example, going from x -320 to -171 moves 298 units per second.
				// The snap in the else branch then corrects any overshoot or shortfall.
				trans.anchoredPosition += (targetPos - currPos) * Time.deltaTime * 2f;
			} else {
				delay = 0f;
				currPos = targetPos;
				_isMove = false;
				trans.anchoredPosition = targetPos;
			}
		}
	}

	public void OnSelectBG(int index)
	{
		// Choosing the background that is already selected, or index 3, returns to the room.
		if(_selectedIndex == index || index == 3) {
			_selectedIndex = -1;
			_bgImage.sprite = null;
			_bgRoom.SetActive (true);
		} else {
			_selectedIndex = index;
			// Index 0 loads "Drawing_BG/BackBG01". The single "0" prefix only fits indices 0 to 8.
			string path = string.Format ("Drawing_BG/BackBG0{0}", _selectedIndex + 1);
			Sprite img = Resources.Load<Sprite> (path);
			_bgImage.sprite = img;
			_bgRoom.SetActive (false);
		}
	}

	public void Move(Vector2 pos)
	{
		targetPos = pos;
		_isMove = true;
	}
}
