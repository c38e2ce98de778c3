/*
 * Fits two kinds of camera to the screen. AspectCamera also runs in the editor and rescales an
 * orthographic camera every frame so that a chosen width-to-height ratio stays in view.
 * AspectCameraPerspective sets a perspective camera's vertical field of view once from the screen
 * ratio.
 */
using UnityEngine;

[ExecuteInEditMode]
public class  AspectCamera : MonoBehaviour {
	
	public Vector2 aspect = new Vector2( 4.0f , 3.0f );
	public Color32 backgroundColor = Color.black;
	 
	private float aspectRate;
	 
	private Camera _camera;
	private static Camera _backgroundCamera;

	private int sizeVal = 1;

	//! 初期化
	void Start(){
		aspectRate = aspect.x / aspect.y;
		_camera =  GetComponent<Camera>();
	}
	 
	//! 画面比を更新
	void UpdateScreenRate(){

		// Both ratios are height over width, so 4:3 gives 0.75 and 1920x1080 gives 0.5625; a
		// larger target ratio means the screen is wider than the target.
		float aspectRate = aspect.y / aspect.x;

		var screenScale = (float)Screen.height / (float)Screen.width;

		if(aspectRate > screenScale)
		{
			var v = screenScale / aspectRate;

			// 横長
			_camera.rect = new Rect( 0.0f , 0.0f , 1.0f , 1.0f);

			// With 4:3 on 1920x1080, v = 0.5625 / 0.75 = 0.75, so the size becomes 0.75.
			_camera.orthographicSize = sizeVal * v;
		}
		else
		{
			// 縦長
			var v = aspectRate / screenScale;

			_camera.rect = new Rect( 0.0f , 0.0f , 1.0f , 1.0f);

			// With 4:3 on 1080x1920, v ≈ 0.75 / 1.78 ≈ 0.42, so the size grows to about 2.37.
			_camera.orthographicSize = sizeVal / v;
		}
	}
	 
	//! 画面比が変化したか？
	bool IsChangeAspect(){
		return _camera.aspect == aspectRate;
	}
	 
	//! 更新
	void Update(){
		UpdateScreenRate();
		// Lets Unity work out the aspect from the screen and viewport again.
		_camera.ResetAspect();
	}
}
public class AspectCameraPerspective : MonoBehaviour
{
	
	private Camera m_camera;
	private bool m_isSetFOV = false;

	void Start(){
		m_camera = GetComponent<Camera>();
	}
	 
	//! 更新
	void Update(){
		if( m_isSetFOV || GameMgr.GetIns() == null || m_camera == null )
			return;

		// The angle is twice atan(height / width) in degrees, so 1920x1080 gives about 58.7.
		m_camera.fieldOfView = Mathf.Atan2(1.0f, (float)Screen.width / (float)Screen.height) * Mathf.Rad2Deg * 2;
		m_isSetFOV = true;
	}
}
