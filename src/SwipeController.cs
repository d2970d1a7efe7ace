using UnityEngine;

/// <summary>
/// Reads the primary touch as Unity reports it through the mouse. A drag of at least
/// minSwipeLength pixels from press to release sets swipeDirection by its larger axis; a frame
/// with no touch sets it back to None. PlayerController reads it in FixedUpdate.
/// </summary>
public class SwipeController : MonoBehaviour
{
	public float minSwipeLength = 50f;

	public static Swipe swipeDirection;

	private Vector2 firstPressPos;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Vector2 drag = new Vector2(Input.mousePosition.x - firstPressPos.x, Input.mousePosition.y - firstPressPos.y);
			if (drag.magnitude < minSwipeLength)
				return;

			if (Mathf.Abs(drag.x) > Mathf.Abs(drag.y))
				swipeDirection = drag.x > 0 ? Swipe.Right : Swipe.Left;
			else
				swipeDirection = drag.y > 0 ? Swipe.Up : Swipe.Down;
		}
		else if (!Input.GetMouseButton(0))
		{
			swipeDirection = Swipe.None;
		}
	}
}
