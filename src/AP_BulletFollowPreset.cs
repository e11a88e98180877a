/*
 * Steers the action camera through one bullet's flight. On firing, the camera sits behind the
 * bullet. When the bullet first enters the target's range, the camera swings to a side view and
 * slows time. At the target boundary it closes in with deeper slow motion. On the hit it stops
 * following and turns to the target. ZoomMulti scales every offset, and each stage does nothing
 * without an ActionCam.
 */
using UnityEngine;


public class AP_BulletFollowPreset : AS_ActionPreset {

	// Overwrite the ZoomMulti variable when you call the preset from another script.
	public float ZoomMulti = 1f;

	// Shoot: fire at the first time
	public override void Shoot(GameObject bullet){
		if(!ActionCam)return;
		ActionCam.InAction = false;
		ActionCam.ObjectLookAt = bullet;
		ActionCam.ObjectFollowing = bullet;
	    // With ZoomMulti 1 the camera starts one unit straight behind the bullet, along its flight
	    // direction.
	    ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward*ZoomMulti,false);
		base.Shoot(bullet);
	}
	
	// FirstDetected: range into the range of the target sight
	public override void FirstDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point){
		if(!ActionCam)return;
		// Skipped while the camera is already in an action shot, so a running sequence is not
		// restarted.
		if(!ActionCam.InAction){
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.Follow = true;
			// With ZoomMulti 1 this puts the camera one unit to the bullet's right and two units
			// behind it.
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right*ZoomMulti - bullet.transform.forward*2*ZoomMulti,false);
			ActionCam.ActionBullet(10);
			ActionCam.SlowmotionNow(0.1f,10);
		}
		base.FirstDetected(bullet,target,point);
	}
	
	// TargetDetected: hit target boundary (detection)
	public override void TargetDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point){
		if(!ActionCam)return;
		if(!ActionCam.HitTarget){
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.ActionBullet(10);
			ActionCam.Slowmotion(0.01f,2);
			ActionCam.Follow = true;
			// With Length 5, for example, this gives LengthOffset -4.
			ActionCam.LengthOffset = -(ActionCam.Length  - 1);
			ActionCam.SetPosition(bullet.transform.position + bullet.transform.right*ZoomMulti - bullet.transform.forward*ZoomMulti,ActionCam.Detected);
		}
		base.TargetDetected(bullet,target,point);
	}

	// TargetHited: hit target boundary (Hit)
	public override void TargetHited(AS_Bullet bullet,AS_BulletHiter target,Vector3 point){
		if(!ActionCam)return;
		ActionCam.Follow = false;
		ActionCam.ObjectFollowing = null;
		ActionCam.ObjectLookAt = target.gameObject;
		ActionCam.ActionBullet(3);
		ActionCam.Slowmotion(0.05f,1.5f);
		// The camera keeps its current spot, since following was switched off above.
		ActionCam.SetPosition(ActionCam.transform.position,true);
		base.TargetHited(bullet,target,point);

	}
	

	
	
	
}
