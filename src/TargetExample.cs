/*
 * Splits bullet hits by body zone. A body hit deals normal damage with death index 0 or 1. A head
 * hit deals triple damage with death index 2. Other zones only play hit audio.
 */
using UnityEngine;


public class Hit_Body : AS_BulletHiter {
	
	public override void OnHit (RaycastHit hit,AS_Bullet bullet){
		if(RootObject.GetComponent<Status>()){
			// The push is the bullet's forward direction times HitForce.
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage,bullet.transform.forward*bullet.HitForce,Random.Range(0,2));
		}
		AddAudio(hit.point);
		base.OnHit (hit,bullet);
	}
	
}

public class Hit_Head : AS_BulletHiter {
	
	public override void OnHit (RaycastHit hit,AS_Bullet bullet){
			
		if(RootObject.GetComponent<Status>()){
			// For example, Damage 40 becomes 120 on a head hit.
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage*3,bullet.transform.forward*bullet.HitForce,2);
		}
		AddAudio(hit.point);
		base.OnHit (hit,bullet);
	}
	
}

public class Hit_Normal : AS_BulletHiter {

	public override void OnHit (RaycastHit hit,AS_Bullet bullet){

		AddAudio(hit.point);
		base.OnHit (hit,bullet);
	}
}
