/*
 * In each late update, fits this camera's viewport to the screen rectangle between two world-space
 * markers, as the source camera sees them. It sets the orthographic size to fullSize times the
 * rectangle's height fraction. The camera is turned off while the top-left marker is inactive.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;

	public Transform topLeft;

	public Transform bottomRight;

	public float fullSize = 1f;

	private Camera mCam;

	private void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	private void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 vector = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 vector2 = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// For example, on a 1000x500 screen with topLeft at (100,400) and bottomRight at
				// (600,100), the rectangle is x 0.1, y 0.2, width 0.5, height 0.6.
				Rect rect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
				float num = fullSize * rect.height;
				// Values are assigned only when they differ from the current ones.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != num) mCam.orthographicSize = num;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
