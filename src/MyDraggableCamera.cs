using UnityEngine;

// Attach to the camera that MyDragCamera moves
public class MyDraggableCamera : MonoBehaviour
{
	public float scrollWheelFactor = 100f;

	bool mPressed;

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
	}

	/// <summary>
	/// Moves against the drag while pressed, so the content follows the finger.
	/// </summary>
	public void Drag(Vector2 delta)
	{
		if (!mPressed)
			return;

		float _pas = UIRoot.GetPixelSizeAdjustment(gameObject);
		transform.localPosition -= new Vector3(delta.x * _pas, delta.y * _pas, 0);
	}

	public void Scroll(float delta)
	{
		transform.localPosition += new Vector3(0, delta * scrollWheelFactor, 0);
	}
}
