/*
 * Fits this camera's viewport in every LateUpdate, edit mode included, to the screen rectangle
 * spanned by two world markers as seen from sourceCamera. It scales the orthographic size to match
 * and turns the camera off while topLeft is inactive.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	private Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Viewport coordinates start bottom-left, so y comes from bottomRight; on 800x600
				// with corners at (200,450) and (600,150) the rect is (.25,.25,.5,.5).
				Rect rect = new Rect(
					topLeftPos.x / Screen.width,
					bottomRightPos.y / Screen.height,
					(bottomRightPos.x - topLeftPos.x) / Screen.width,
					(topLeftPos.y - bottomRightPos.y) / Screen.height);

				// With fullSize 1 and the rect above, size is .5.
				float size = fullSize * rect.height;

				// Values are written only when they differ from the current ones.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
