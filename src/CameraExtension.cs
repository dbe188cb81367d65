/*
 * Builds off-centre perspective projection matrices from a camera's field of view, aspect ratio,
 * clip planes and an optional sub-pixel shift. The camera overload finds the frustum edges at the
 * near plane and hands them to the generic frustum builder. The corner-ray method returns the same
 * half-extents and shift at unit distance without multiplying by the near plane.
 */
using UnityEngine;
 
public static class Matrix4x4Extension
{
	public static Matrix4x4 GetPerspectiveProjection(float left, float right, float bottom, float top, float near, float far)
	{
		float scaleX = 2f * near / (right - left);
		float scaleY = 2f * near / (top - bottom);
		float offsetX = (right + left) / (right - left);
		float offsetY = (top + bottom) / (top - bottom);
		float depthScale = -(far + near) / (far - near);
		float depthOffset = -(2f * far * near) / (far - near);
		float perspective = -1f;
		// Entries that are never assigned, such as [1,0] and [3,0], keep the zero from default.
		// Setting [3,2] to -1 makes w equal -z, so the view looks down negative z and depth maps
		// near to -1 and far to +1.
		Matrix4x4 result = default(Matrix4x4);
		result[0, 0] = scaleX;
		result[0, 1] = 0f;
		result[0, 2] = offsetX;
		result[0, 3] = 0f;
		result[1, 1] = scaleY;
		result[1, 2] = offsetY;
		result[1, 3] = 0f;
		result[2, 2] = depthScale;
		result[2, 3] = depthOffset;
		result[3, 2] = perspective;
		result[3, 3] = 0f;
		return result;
	}
}
 
public static class CameraExtension
{
	public static Matrix4x4 GetPerspectiveProjection(this Camera camera)
	{
		return camera.GetPerspectiveProjection(0f, 0f);
	}
 
	public static Matrix4x4 GetPerspectiveProjection(this Camera camera, float texelOffsetX, float texelOffsetY)
	{
		// A null camera gets a neutral result (identity here, zero for the corner ray) instead of
		// throwing.
		if (camera == null)
		{
			return Matrix4x4.identity;
		}
		float halfHeight = Mathf.Tan(0.5f * Mathf.Deg2Rad * camera.fieldOfView);
		float halfWidth = halfHeight * camera.aspect;
		// A shift given in pixels becomes a distance on the plane one unit in front of the camera.
		// For example, a 60° field of view gives halfHeight ≈ 0.577, and with 1080 pixels one
		// texel is about 0.00107.
		float texelWidth = halfWidth / (0.5f * (float)camera.pixelWidth);
		float texelHeight = halfHeight / (0.5f * (float)camera.pixelHeight);
		float offsetX = texelWidth * texelOffsetX;
		float offsetY = texelHeight * texelOffsetY;
		float farClipPlane = camera.farClipPlane;
		float nearClipPlane = camera.nearClipPlane;
		// Edges are scaled by the near distance so the frustum matches the clip planes.
		float left = (offsetX - halfWidth) * nearClipPlane;
		float right = (offsetX + halfWidth) * nearClipPlane;
		float bottom = (offsetY - halfHeight) * nearClipPlane;
		float top = (offsetY + halfHeight) * nearClipPlane;
		return Matrix4x4Extension.GetPerspectiveProjection(left, right, bottom, top, nearClipPlane, farClipPlane);
	}
 
	public static Vector4 GetPerspectiveProjectionCornerRay(this Camera camera)
	{
		return camera.GetPerspectiveProjectionCornerRay(0f, 0f);
	}
 
	public static Vector4 GetPerspectiveProjectionCornerRay(this Camera camera, float texelOffsetX, float texelOffsetY)
	{
		if (camera == null)
		{
			return Vector4.zero;
		}
		float halfHeight = Mathf.Tan(0.5f * Mathf.Deg2Rad * camera.fieldOfView);
		float halfWidth = halfHeight * camera.aspect;
		float texelWidth = halfWidth / (0.5f * (float)camera.pixelWidth);
		float texelHeight = halfHeight / (0.5f * (float)camera.pixelHeight);
		float offsetX = texelWidth * texelOffsetX;
		float offsetY = texelHeight * texelOffsetY;
		return new Vector4(halfWidth, halfHeight, offsetX, offsetY);
	}
}
