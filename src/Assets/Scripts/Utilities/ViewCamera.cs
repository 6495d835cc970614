/*
 * A shared perspective camera that maps 3D map points to screen pixels and screen clicks back into
 * rays from the eye. Init must run first: it fills the presets and seeds vDirection as the up
 * vector the basis is built from. calculateTranslateMatrix then sets the eye, camera point, scale
 * and combined transform that the projection, ray, length and hit methods read. tmpVector0 is
 * scratch space shared by getLength and getHitPosition.
 */
using UnityEngine;


public class ViewCamera
{
	public float E = 0.001f;
	
	public Matrix4x4 projectiveMatrix;
	public Matrix4x4 rotateMatrix;
	public Matrix4x4 transposeMatrix;
	public Vector3 camaraPosition;
	public Vector3 eyePosition;
	public Vector3 vDirection;
	public Vector3 uDirection;
	public Vector3 nDirection;
	public Matrix4x4 translationMatrix;
	public Matrix4x4 revertTranslatoinMatrix;
	public Matrix4x4 tmpMatrix;
	
	public Matrix4x4 tmpMatrix1;
	public float distance;
	
	public Vector3 tmpVector0;
	public Vector3 tmpVector1;
	
	public Vector3 tmpVector2;
	public float scale;
	public float subScale;
	
	public Vector4 clickPoint;
	public Vector4 realPoint;
	
	public MapCameraData inFactoryData;
	public MapCameraData outFactoryData;
	public MapCameraData outMineData;
	
	public MapCameraData roadData;
	
	public static ViewCamera instance = new ViewCamera ();
	
	public void Init ()
	{		
		inFactoryData = new MapCameraData ();
		inFactoryData.camaraPoint.Set (0, 0.51f, -0.5f);
		inFactoryData.eyePoint.Set (0, 0.9f, -3);
		inFactoryData.scale = 800f;
		
		outFactoryData = new MapCameraData ();
		outFactoryData.camaraPoint.Set (0, 0.51f, -0.5f);
		outFactoryData.eyePoint.Set (0, 0.9f, -3);
		outFactoryData.scale = 800f;
		
		outMineData = new MapCameraData ();
		outMineData.camaraPoint.Set (0, 0.55f, -0.5f);
		outMineData.eyePoint.Set (0, 0.85f, -3);
		outMineData.scale = 800f;
	
		roadData = new MapCameraData ();
		roadData.camaraPoint.Set (0, 0.52f, -0.5f);
		roadData.eyePoint.Set (0, 0.9f, -3);
		roadData.scale = 800f;
		
		translationMatrix = new Matrix4x4 ();
		revertTranslatoinMatrix = new Matrix4x4 ();
		projectiveMatrix = new Matrix4x4 ();
		rotateMatrix = new Matrix4x4 ();
		tmpMatrix = new Matrix4x4 ();
		tmpMatrix1 = new Matrix4x4 ();
		camaraPosition = new Vector3 ();
		eyePosition = new Vector3 ();
		translationMatrix = new Matrix4x4 ();
		revertTranslatoinMatrix = new Matrix4x4 ();
		clickPoint = new Vector4 ();
		realPoint = new Vector4 ();
		vDirection = new Vector3 ();
		uDirection = new Vector3 ();
		nDirection = new Vector3 ();
		transposeMatrix = new Matrix4x4 ();
		vDirection.Set (0, 1, 0);
		
		tmpVector0 = new Vector3 ();
		tmpVector1 = new Vector3 ();
		tmpVector2 = new Vector3 ();
		eyePositionCopy = new Vector3 ();
	}
	
	
	/// <summary>
	/// MultiplyPoint divides by w, so a camera-relative point at depth z along n lands at scale × x
	/// / (1 + z / distance).
	/// </summary>
	public void applyDisplayTransform (Vector3 multiplyer, ref Vector3 result)
	{	
		result = translationMatrix.MultiplyPoint (multiplyer);
		
	}
	
	public void applyRevertTransForm (float x, float y, out Vector3 dir)
	{	
		// Only x is shifted to the centre of the 854-wide screen. y is used as given, and then
		// both are divided by scale.
		x -= screenWidth / 2;
		
		x *= subScale;
		y *= subScale;
	
		// The result points from the eye to the click's spot on the plane through camaraPosition
		// spanned by u and v. With roadData, a click at x 427, y 0 gives (0, -0.38, 2.5).
		dir.x = x * uDirection.x + y * vDirection.x + camaraPosition.x - eyePosition.x;	
		dir.y = x * uDirection.y + y * vDirection.y + camaraPosition.y - eyePosition.y;	
		dir.z = x * uDirection.z + y * vDirection.z + camaraPosition.z - eyePosition.z;	
	}
		
	public float screenWidth {
		get { return 854;}
	}
	
	public float screenHeigth {
		get { return 480;}
	}
	
	
	public void setBg (MapType bgType)
	{
		MapCameraData data = roadData;
		
		calculateTranslateMatrix (data);
	}
	
	private MapCameraData currentData;
	
	private Vector3 eyePositionCopy;
	
	public void calculateTranslateMatrix (MapCameraData mapData)
	{
		currentData = mapData;
		
		eyePosition.Set (mapData.eyePoint.x, mapData.eyePoint.y, mapData.eyePoint.z);
		camaraPosition.Set (mapData.camaraPoint.x, mapData.camaraPoint.y, mapData.camaraPoint.z);
		scale = mapData.scale;
		subScale = 1.0f / scale;
		
		nDirection = (camaraPosition - eyePosition);

		distance = nDirection.magnitude;
		nDirection.Normalize ();
		// The previous vDirection serves as the up hint and is then recomputed, so u, v and n come
		// out orthonormal.
		uDirection = (Vector3.Cross (vDirection, nDirection));
		uDirection.Normalize ();
		vDirection = (Vector3.Cross (nDirection, uDirection));
		vDirection.Normalize ();
		
		rotateMatrix = Matrix4x4.identity;
		rotateMatrix.SetRow (0, new Vector4 (uDirection.x, uDirection.y, uDirection.z, 0));
		rotateMatrix.SetRow (1, new Vector4 (vDirection.x, vDirection.y, vDirection.z, 0));
		rotateMatrix.SetRow (2, new Vector4 (nDirection.x, nDirection.y, nDirection.z, 0));
		
		
		transposeMatrix = Matrix4x4.identity;
		transposeMatrix.SetColumn (3, new Vector4 (-camaraPosition.x, -camaraPosition.y, -camaraPosition.z, 1));
		
		projectiveMatrix = Matrix4x4.identity;
		projectiveMatrix.SetRow (2, new Vector4 (0, 0, 0, 0));
		projectiveMatrix.SetRow (3, new Vector4 (0, 0, 1.0f / distance, 1));
		
		// Points are moved relative to the camera point, rotated into the u, v, n basis,
		// projected, then scaled to pixels.
		tmpMatrix = rotateMatrix * transposeMatrix;
		tmpMatrix1 = projectiveMatrix * tmpMatrix;
		tmpMatrix = Matrix4x4.Scale (new Vector3 (scale, scale, scale));
		translationMatrix = tmpMatrix * tmpMatrix1;
		// After this call transposeMatrix holds a copy of the full transform.
		transposeMatrix = translationMatrix;
	}
	
	
	public float getLength (Vector4 position, float height)
	{
		float x = position.x - camaraPosition.x;
		
		float y = position.y - camaraPosition.y;	
		
		float z = position.z - camaraPosition.z;	
		
		tmpVector0.Set (x, y, z);
				
		tmpVector1.Set (nDirection.x, nDirection.y, nDirection.z);
		
		float len = Vector3.Dot (tmpVector1, tmpVector0);	
		
		// len is the depth along n. With height 1 and scale 800, depth 0 gives 800 and depth equal
		// to distance gives 400. Abs makes points behind the plane shrink the same way.
		return height * distance / (Mathf.Abs (len) + distance) * scale;	
	}
	
	public bool getHitPosition (HitArea area, float x, float y)
	{
		// Writes the click ray into tmpVector0 and tests it from the eye against the area's
		// triangle plane.
		applyRevertTransForm (x, y, out tmpVector0);
		
		if (area.trianglePlane.checkCross (eyePosition, tmpVector0))
			return true;		
		
		return false;
	}
		
}
