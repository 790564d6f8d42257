using UnityEngine;

/// <summary>
/// Add this script to the camera in order to be able to restrict its camera to the viewport of a different camera.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera being used. If it's empty, Camera.main will be used.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// This transform is used to restrict the camera's viewport to another area.
	/// The top-left point of the transform marks the top-left corner of the viewport.
	/// The bottom-right point of the transform marks the bottom-right corner of the viewport.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// This transform is used to restrict the camera's viewport to another area.
	/// The top-left point of the transform marks the top-left corner of the viewport.
	/// The bottom-right point of the transform marks the bottom-right corner of the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// The orthographic size scale defines how big will the camera's size be when the viewport is at its original size.
	/// For example if the camera uses an orthographic size of 1 when this value is at 2, then the camera's size will always be 2
	/// when the viewport size is at its original size.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to Camera.main only once, here. LateUpdate needs a source camera whenever
		// both corners are set.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen space has its origin at the bottom left, so x comes from topLeft and y from
			// bottomRight. Each value is divided by the screen size to get 0..1. Example: topLeft
			// at (100,500) and bottomRight at (300,200) on a 1000x800 screen gives the rect (0.1,
			// 0.25, 0.2, 0.375).
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

			// Orthographic size follows the viewport height, so a height of 1 gives exactly
			// fullSize.
			float size = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
