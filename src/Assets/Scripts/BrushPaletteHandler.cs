/*
 * Rotates this palette a quarter turn in or out when Show is called. Update spreads the turn over
 * half a second and then snaps to an exact end rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrushPaletteHandler : MonoBehaviour
{
	RectTransform			trans;
	Quaternion				rot;
	float					delay = 0f;
	bool					_isMove = false;
	bool					_isShow = false;
	
	void Start ()
	{
		trans = gameObject.GetComponent<RectTransform> ();
		// The hidden pose. Showing ends at the identity rotation instead.
		rot = trans.rotation;
	}
	
	void Update ()
	{
		if (_isMove) {
			delay += Time.deltaTime;
			if (delay <= 0.5f) {
				// 90° × 2 per second for 0.5 s gives about a 90° turn. The snap in the else branch
				// removes frame-rate drift.
				trans.Rotate (0f, 0f, ((_isShow) ? 90f : -90f) * Time.deltaTime * 2f);
			} else {
				trans.rotation = (_isShow) ? Quaternion.identity : rot;
				delay = 0f;
				_isMove = false;
			}
		}
	}
	
	public void Show (bool isShow)
	{
		_isMove = true;
		_isShow = isShow;
	}
}
