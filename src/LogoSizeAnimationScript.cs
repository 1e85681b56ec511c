/*
 * Shrinks the uniform scale by AnimationSpeed each physics step down to MinSize. It then enables
 * the first two LogoSideAnimation children, so their slide starts after the shrink.
 */
using UnityEngine;

public class LogoSizeAnimationScript : MonoBehaviour
{
	private float size;

	private bool EndOfAnimation;

	private LogoSideAnimation[] bracket;

	public float MinSize;

	public float AnimationSpeed;

	private void Start()
	{
		size = base.transform.localScale.x;
		bracket = GetComponentsInChildren<LogoSideAnimation>();
	}

	private void FixedUpdate()
	{
		UpdateSize();
		DrawTexture();
	}

	private void UpdateSize()
	{
		if (!EndOfAnimation)
		{
			// This stops a step early to avoid overshoot, e.g. size 1.25, MinSize 1, speed 0.2
			// gives 1.05, then snaps to 1.
			if (size > MinSize + 1f * AnimationSpeed)
			{
				size -= AnimationSpeed;
				return;
			}
			size = MinSize;
			EndOfAnimation = true;
			bracket[0].enabled = true;
			bracket[1].enabled = true;
		}
	}

	private void DrawTexture()
	{
		base.transform.localScale = new Vector2(size, size);
	}
}
