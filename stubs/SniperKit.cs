// Stand-in for the sniper kit the game is built on (gun, input, bullet, hit receivers and the bullet
// camera), an outside package that can't be had here: the members the scripts call, keeping what is
// set. The console host in example/ fires its bullets.
using UnityEngine;

public class Gun : MonoBehaviour {

	public bool Zooming;
}

/// <summary>The player's input: the host lets shots through only while it is enabled.</summary>
public class FPSInputController : MonoBehaviour {
}

public class AS_Bullet : MonoBehaviour {

	public int Damage;
	public float HitForce;
}

/// <summary>A part of a target that a bullet can hit; RootObject is the target itself.</summary>
public class AS_BulletHiter : MonoBehaviour {

	public GameObject RootObject;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { }

	public void AddAudio (Vector3 point) { Debug.Log ("hit sound at " + point); }
}

/// <summary>The bullet camera's hooks, called as a shot flies; the base hooks do nothing.</summary>
public class AS_ActionPreset : MonoBehaviour {

	public AS_ActionCamera ActionCam;

	public virtual void Shoot (GameObject bullet) { }

	public virtual void FirstDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }

	public virtual void TargetDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }

	public virtual void TargetHited (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }
}

/// <summary>The bullet camera: keeps what it is asked; the slow motion is kept, Time.timeScale is left to the game.</summary>
public class AS_ActionCamera : MonoBehaviour {

	public bool InAction;
	public bool Follow;
	public bool HitTarget;
	public bool Detected;
	public GameObject ObjectLookAt;
	public GameObject ObjectFollowing;
	public float Length = 5;
	public float LengthOffset;
	public float SlowmotionScale = 1;
	public float SlowmotionTime;

	/// <summary>Moves the camera there and turns it to ObjectLookAt.</summary>
	public void SetPosition (Vector3 position, bool detected)
	{
		transform.position = position;
		if (ObjectLookAt)
			transform.LookAt (ObjectLookAt.transform.position);
	}

	public void ActionBullet (float time) { InAction = true; }

	public void Slowmotion (float scale, float time)
	{
		SlowmotionScale = scale;
		SlowmotionTime = time;
	}

	public void SlowmotionNow (float scale, float time) { Slowmotion (scale, time); }
}
