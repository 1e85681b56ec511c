/*
 * Each Update turns touches into a stick and two button flags. A finger that begins on the
 * corner's half of the screen while no finger is steering becomes the stick. Its offset from a
 * centre one radius in from that corner, divided by radius and capped at length 1, is direction,
 * which resets to zero when the finger ends. Any other finger down sets the fire flag, and one
 * just begun sets the bomb flag; both flags are cleared at the start of every Update.
 */
using UnityEngine;

/// <summary>
/// Touch controls: a stick in one corner of the screen, and the other half of the screen as the
/// fire and bomb button.
/// </summary>
public class MobileJoystic : MonoBehaviour
{
	public PlacementSnap placementSnap = PlacementSnap.leftBottom;
	public float radius = 100f;
	public Vector3 direction;

	public event FingerTouchedEventHandler FingerTouched;
	public event FingerLiftedEventHandler FingerLifted;
	public event JoystickMoveEventHandler JoystickMoved;

	private int stickFinger = -1;
	private bool openFireButton;
	private bool bombPlanterButton;

	void Update()
	{
		bool right = placementSnap == PlacementSnap.rightTop || placementSnap == PlacementSnap.rightBottom;
		bool top = placementSnap == PlacementSnap.leftTop || placementSnap == PlacementSnap.rightTop;
		Vector3 center = new Vector3(right ? Screen.width - radius : radius, top ? Screen.height - radius : radius, 0f);
		openFireButton = false;
		bombPlanterButton = false;
		foreach (Touch touch in Input.touches)
		{
			bool down = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
			if (touch.phase == TouchPhase.Began && stickFinger == -1 && (touch.position.x >= Screen.width / 2f) == right)
			{
				stickFinger = touch.fingerId;
				if (FingerTouched != null) FingerTouched();
			}
			if (touch.fingerId != stickFinger)
			{
				openFireButton |= down;
				bombPlanterButton |= touch.phase == TouchPhase.Began;
			}
			else if (down)
			{
				// With radius 100 at leftBottom the centre is (100, 100): a touch at (150, 100)
				// gives (0.5, 0, 0), and one at (400, 100) gives length 3, which is cut to (1, 0,
				// 0).
				direction = ((Vector3)touch.position - center) / radius;
				if (direction.magnitude > 1f) direction.Normalize();
				if (JoystickMoved != null) JoystickMoved(direction);
			}
			else
			{
				stickFinger = -1;
				direction = Vector3.zero;
				if (FingerLifted != null) FingerLifted();
			}
		}
	}

	public bool isOpenFireButtonPressed()
	{
		return openFireButton;
	}

	public bool isBombPlanterButtonPressed()
	{
		return bombPlanterButton;
	}
}
