/*
 * Before each cull, replaces the camera's near clip plane with a plane through plane.position
 * whose normal is world down. OnPreCull builds that plane in view space, and
 * CalculateObliqueMatrix folds it into the projection matrix.
 */
using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform  plane ;

	public Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
	{
		// q is the view-space point at the clip-space corner opposite the plane, with its x and y
		// corner chosen by the signs of the plane's x and y.
		Vector4 q = projection.inverse * new Vector4 (Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1.0f, 1.0f);
		// Scaling the plane so that its dot product with q is 2 keeps the far plane passing
		// through q, so depth stays in range.
		Vector4 c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));

		// third row = clip plane - fourth row
		projection[2] = c.x - projection[3];
		// Matrix4x4's single index is column-major, so 2, 6, 10 and 14 are the third row, and 3,
		// 7, 11 and 15 are the fourth.
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];

		return projection;
	}

	void OnPreCull ()
	{
		Matrix4x4 projection = camera.projectionMatrix;
		Matrix4x4 worldToCamera = camera.worldToCameraMatrix;

		Vector3 viewSpacePlanePos = worldToCamera.MultiplyPoint (plane.position);
		Vector3 normal = worldToCamera.MultiplyVector (-Vector3.up);
		normal.Normalize ();
		Vector4 viewSpaceClipPlane = normal;
		// w is chosen so that every point on the plane gives zero: for normal n and point p, n·p +
		// w = 0.
		viewSpaceClipPlane.w = -Vector3.Dot (normal, viewSpacePlanePos);

		camera.projectionMatrix = CalculateObliqueMatrix (projection, viewSpaceClipPlane);
	}
}
