using UnityEngine;

/// <summary>
/// Screen corner a joystick snaps to.
/// </summary>
public enum PlacementSnap
{
    leftTop,
	leftBottom,
	rightTop,
	rightBottom,
	leftbot
}
