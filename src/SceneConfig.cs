/*
 * Holds per-scene layout data, draws it as editor gizmos, and controls the scene's opening
 * animation. Update watches the Animator on this object. Once the current state on layer 0 has
 * played past its length, Update disables the Animator and calls _delegate once. SkipAnim fades
 * the camera, sets the speed of this and the listed animators to 100, and hides _skipObjList, so
 * the same Update check fires soon after. PauseScene and ResumeScene toggle _pauseObjList together
 * with this object, and PauseAnim disables the animators outright.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneConfig : MonoBehaviour {
	
	//场景中心
	public Vector2 _center;
	
	//照相机出现的矩形范围
	public Vector2 _cameraRect;
	
	//照相机高
	public float _height;
	
	//地图的矩形范围
	public Rect _mapRect;
	
	//Team1的出生坐标中心
	public Vector3 _formationCenter1;
	public Vector3 _formationCenter2;
	
	public MusicPlay _musicPlay;
	
	public OnDelegateWithNoArgs _delegate;
	private Animator _animator;
	public List<Animator> _skipAnimatorList = new List<Animator>();
    public List<Animation> _skipAnimationList = new List<Animation>();
	public List<GameObject> _skipObjList = new List<GameObject>();
	public List<GameObject> _pauseObjList = new List<GameObject>();

	void OnDrawGizmos()
	{
		//绘制出照相机和镜头可拉伸的矩形范围
		Vector2 a = _center + new Vector2(-_cameraRect.x , _cameraRect.y);
		Vector2 b = _center + new Vector2(_cameraRect.x , _cameraRect.y);
		
		Vector2 c = _center + new Vector2(-_cameraRect.x , -_cameraRect.y);
		Vector2 d = _center + new Vector2(_cameraRect.x , -_cameraRect.y);

		Gizmos.color = Color.green;
		// _cameraRect holds half extents drawn at _height in the x-z plane; center (0, 0) with
		// rect (10, 5) gives corners from (-10, -5) to (10, 5).
		Gizmos.DrawLine(new Vector3(a.x , _height , a.y) , new Vector3(b.x , _height , b.y));

		Gizmos.DrawLine(new Vector3(a.x , _height , a.y) , new Vector3(c.x , _height , c.y));
		Gizmos.DrawLine(new Vector3(c.x , _height , c.y) , new Vector3(d.x , _height , d.y));
		Gizmos.DrawLine(new Vector3(b.x , _height , b.y) , new Vector3(d.x , _height , d.y));
		
		Gizmos.color = Color.yellow;
		// _mapRect is drawn on the ground at y = 0, with its x and y mapped to world x and z.
		Vector3 tl = new Vector3(_mapRect.xMin , 0 , _mapRect.yMin);
		Vector3 tr = new Vector3(_mapRect.xMax , 0 , _mapRect.yMin);
		
		Vector3 bl = new Vector3(_mapRect.xMin , 0 , _mapRect.yMax);
		Vector3 br = new Vector3(_mapRect.xMax , 0 , _mapRect.yMax);
		
		Gizmos.DrawLine(bl , br);
		Gizmos.DrawLine(bl , tl);
		Gizmos.DrawLine(br , tr);
		Gizmos.DrawLine(tl , tr);
	}
	
	// Use this for initialization
	void Start () {
		_animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(_animator && _animator.enabled)
		{
			// normalizedTime counts completed loops, so above 1 means the state has played through
			// once; disabling the animator keeps the delegate from firing again.
			if(_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
			{
				_animator.enabled = false;
				if(_delegate != null)
				{
					_delegate();
				}
			}
		}
	}
	
	public void SkipAnim()
	{
		StartCoroutine(SkipAnimCoroutine());
	}

	IEnumerator SkipAnimCoroutine()
	{
		// Does nothing once the animator has finished or been paused, because both leave it
		// disabled.
		if(_animator == null || !_animator.enabled)
			yield break;

        float time = 0.5f;

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0.5f, time);
        yield return new WaitForSeconds(time);

        if (_animator != null && _animator.enabled)
		{
			// Runs only after the 0.5 second fade to half opacity, and the fade is reversed
			// afterwards; at this speed Update's normalizedTime check passes almost at once.
			_animator.speed = 100.0f;
		}
		
		foreach(Animator ani in _skipAnimatorList)
		{
			if(ani != null && ani.enabled)
			{
				ani.speed = 100.0f;
			}
		}

        foreach (Animation ani in _skipAnimationList)
        {
            if (ani != null && ani.enabled)
            {
                foreach (AnimationState anis in ani)
                {
                    anis.speed = 100.0f;
                }
            }
        }

		foreach(GameObject obj in _skipObjList)
		{
			obj.SetActive(false);
		}

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0.0f, time);
        yield return new WaitForSeconds(time);
	}

	public void PauseScene()
	{
		foreach(GameObject obj in _pauseObjList)
		{
			obj.SetActive(false);
		}

		gameObject.SetActive(false);
	}

	public void ResumeScene()
	{
		foreach(GameObject obj in _pauseObjList)
		{
			obj.SetActive(true);
		}
		
		gameObject.SetActive(true);
	}

	public void StartMusic()
	{
		if(_musicPlay != null)
		{
			_musicPlay.Play();
		}
	}

	public void PauseAnim()
	{
		if(_animator != null && _animator.enabled)
		{
			_animator.enabled = false;
		}
		
		foreach(Animator ani in _skipAnimatorList)
		{
			if(ani != null && ani.enabled)
			{
				ani.enabled = false;
			}
		}

        foreach (Animation ani in _skipAnimationList)
        {
            if (ani != null && ani.enabled)
            {
                ani.enabled = false;
            }
        }
	}
}
