/*
 * Forwards press, drag and scroll events from this object to a MyDraggableCamera. Awake takes that
 * camera from the serialized field, the legacy target or a parent.
 */
using UnityEngine;

/// <summary>
/// Attach this script as a parent of the camera to make it draggable.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Interaction/Drag Camera")]
public class MyDragCamera : IgnoreTimeScale
{
	public MyDraggableCamera draggableCamera;

	/// <summary>
	/// Legacy reference. Awake moves it into draggableCamera, adding the component to the target if
	/// it is missing, then clears it.
	/// </summary>
	[HideInInspector][SerializeField] Component target;	// Deprecated

	void Awake ()
	{
		if (target != null)
		{
			if (draggableCamera == null)
			{
				draggableCamera = target.GetComponent<MyDraggableCamera>();
				if (draggableCamera == null) draggableCamera = target.gameObject.AddComponent<MyDraggableCamera>();
			}
			target = null;
		}
		else if (draggableCamera == null)
		{
			draggableCamera = NGUITools.FindInParents<MyDraggableCamera>(gameObject);
		}
	}

	void OnPress (bool isPressed)
	{
		// Events are dropped while this component is disabled, its object is inactive, or no
		// camera was found.
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null) 
			draggableCamera.Press(isPressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null) 
			draggableCamera.Drag(delta);
	}

	void OnScroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null) 
			draggableCamera.Scroll(delta);
	}
}
