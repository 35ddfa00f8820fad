/*
 * Drives a follow rig around the ball. Each LateUpdate eases this object and its child camera
 * toward the ball unless _IsOverView is set, and the class exposes calls that other scripts use to
 * place, aim, strike, stop and sound the ball. Awake stores the component in the static Instance
 * and caches the camera, the shake component and the camera's starting local position, so Awake
 * must run before anything reads Instance. SetBall puts the ball at a hole's start, AlignToHole
 * turns the rig, and HitBall pushes the ball along the rig's flattened forward direction.
 */
using UnityEngine;
using System.Collections;

public class BallAttachmentController : MonoBehaviour {
	
	public static BallAttachmentController Instance;
	
	public Transform _Transform;
	public Transform _BallTransform;
	public Rigidbody _BallRigidBody;
	public AudioSource _BallAudioSource;
	public AudioSource _BallAttachmentAudioSource;
	
	public AudioClip _BallHit;
	public AudioClip _BallInGoal;
	public AudioClip _Ah;
	public AudioClip _Applause;
	
	public bool _IsOverView;
	
	public Camera _Camera;
	private CameraShake _CameraShake;
	private Vector3 _OriginalCameraPosition;
	
	void Awake()
	{
		_IsOverView = false;
		_Transform = transform;
		Instance = this;
		_BallAudioSource = _BallTransform.GetComponent<AudioSource>();
		_BallAttachmentAudioSource = GetComponent<AudioSource>();
		_Camera = GetComponentInChildren<Camera>();
		_CameraShake = GetComponentInChildren<CameraShake>();
		_OriginalCameraPosition = _Camera.transform.localPosition;
	}
	
	public void InitCamera()
	{
		_Transform.position = _BallTransform.position;
		_Camera.transform.localPosition = _OriginalCameraPosition;
		_Camera.transform.LookAt(_BallTransform.position + new Vector3(0,7,0));
	}
	
	void LateUpdate()
	{
		if (!_IsOverView)
		{
			// A factor of 0.05 closes 5% of the remaining gap each frame, so the rig trails a
			// moving ball rather than snapping to it.
			_Transform.position = Vector3.Slerp(_Transform.position, _BallTransform.position, 0.05f);
			
			Vector3 p = _Camera.transform.position;
			RaycastHit hit;
			// Casting down from 500 units above the camera finds the ground beneath it, and the
			// camera is held 10 units over that point. The height is then clamped to 20–500 units
			// above the ball, so with the ball at y 0 and a hit at y 3, the result of 13 is raised
			// to 20.
			if (Physics.Raycast(p + new Vector3(0,500,0), Vector3.down, out hit))
			{
				p.y = hit.point.y + 10;
			}
			p.y = Mathf.Clamp(p.y, _BallTransform.position.y + 20, _BallTransform.position.y + 500);
			
			_Camera.transform.position = Vector3.Slerp(_Camera.transform.position, p, 0.05f );
			
			if (!_CameraShake.Shaking)
			{
				_Camera.transform.LookAt(_BallTransform.position);
				_Camera.transform.LookAt(_BallTransform.position + new Vector3(0,7,0));
				// Zeroing the x and z components leaves only the turn about the vertical axis, so
				// the rig never pitches or rolls.
				Quaternion q = _Transform.rotation;
				q.x = 0;
				q.z = 0;
				_Transform.rotation = q;
			}
		}
	}
	
	public void InitBall()
	{
		ResetBall();	
		_BallRigidBody.isKinematic = true;
	}
	
	public void SetBall(HoleController holeController)
	{
		_BallAudioSource.volume = 0f;
		_BallTransform.gameObject.active = true;
		_Transform.position = _BallTransform.position;
		_BallTransform.position = holeController._Start.position;
		_BallTransform.rotation = holeController._Start.rotation;
		// Keeps only the yaw part of the start rotation for the rig, so aiming starts level.
		_Transform.rotation = new Quaternion(0, _BallTransform.rotation.y, 0, _BallTransform.rotation.w ); 
	}
	
	public void AlignToHole(Transform holePosition)
	{
		_Transform.LookAt(holePosition);
		Debug.Log("AlignToHole: " + holePosition.position);
	}
	
	public void HitBall(float power)
	{
		_BallAudioSource.volume = 1f;
		_BallAudioSource.PlayOneShot(_BallHit);
		_BallRigidBody.isKinematic = false;
		Vector3 force = _Transform.forward;
		// Dropping the vertical part before normalising makes power a purely horizontal impulse,
		// whatever the rig's tilt.
		force.y = 0;
		_BallRigidBody.AddForce(force.normalized * power, ForceMode.Impulse );
	}
	
	public void InGoal(bool holeInOne)
	{
		StartCoroutine(InGoalCoroutine(holeInOne));
	}
	
	IEnumerator InGoalCoroutine(bool holeInOne)
	{
		_BallAudioSource.volume = 0.25f;
		_BallAudioSource.PlayOneShot(_BallInGoal);
		// Waits for the full goal clip, so the applause follows it rather than overlapping it.
		yield return new WaitForSeconds(_BallInGoal.length);
		
		if (holeInOne)
		{
			_BallAttachmentAudioSource.PlayOneShot(_Applause);
			yield return new WaitForSeconds(_Applause.length);
		}
	}
	
	public void HitWall()
	{
		// Skips the sound while the ball source is already playing, so rapid repeated contacts
		// don't stack hit sounds.
		if (!_BallAudioSource.isPlaying)
		{
			_BallAudioSource.volume = 1f;
			_BallAudioSource.PlayOneShot(_BallHit);
		}
	}
	
	bool IsInLayerMask (GameObject obj, LayerMask layerMask)
	{
      	// Layer n maps to bit n of the mask. For example, layer 8 gives 256, and the result is
      	// true when that bit is set.
      	int objLayerMask = (1 << obj.layer);
      	if ((layerMask.value & objLayerMask) > 0)  // Extra round brackets required!
         return true;
      	else
         return false;
	}
	
	public void OutOfBounds()
	{
		_BallAudioSource.volume = 1f;
		_BallAudioSource.PlayOneShot(_Ah);
	}
	
	public void PlayGoalInHoleAudio()
	{
		_BallAudioSource.PlayOneShot (_BallInGoal);
	}
	
	public void ResetBall()
	{
		_BallRigidBody.velocity = Vector3.zero;
		_BallRigidBody.angularVelocity = Vector3.zero;
	}
}
