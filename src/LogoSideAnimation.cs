/*
 * Slides the object along x by AnimationSpeed each frame until it reaches or passes
 * FinishPosition, then pins it there.
 */
using UnityEngine;

public class LogoSideAnimation : MonoBehaviour
{
	public float AnimationSpeed;

	public float FinishPosition;

	private float module;

	private float position;

	private void Start()
	{
		position = base.transform.position.x;
		module = position - FinishPosition;
	}

	private void Update()
	{
		UpdatePosition();
		DrawTexture();
	}

	private void UpdatePosition()
	{
		// The product stays positive until position crosses the finish. AnimationSpeed must point
		// toward the finish, or the slide never ends.
		if ((position - FinishPosition) * module > 0f)
		{
			position += AnimationSpeed;
		}
		else
		{
			position = FinishPosition;
		}
	}

	private void DrawTexture()
	{
		base.transform.position = new Vector3(position, base.transform.position.y, base.transform.position.z);
	}
}
