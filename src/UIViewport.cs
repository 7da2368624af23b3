using UnityEngine;

/// <summary>
/// Camera that automatically sets its orthographic size to always match the specified on-screen rectangle.
/// This script must be attached to a camera that has an orthogonal component.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeft = sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 bottomRight = sourceCamera.WorldToScreenPoint(this.bottomRight.position);

			// Screen points become a normalized viewport rect with its origin at bottom-left.
			// Corners at (120,300) and (360,100) on a 480x320 screen give x 0.25, y 0.3125, w 0.5,
			// h 0.625.
			Rect rect = new Rect(topLeft.x/(float)Screen.width, bottomRight.y/(float)Screen.height,
				(bottomRight.x - topLeft.x)/(float)Screen.width, (topLeft.y - bottomRight.y)/(float)Screen.height);

			// Orthographic size shrinks with the rect's height fraction, so a half-height rect
			// gives half of fullSize.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
