/*
 * Keeps a creature's hit points and turns damage into reactions and death. ApplyDamage ignores
 * creatures already at zero or below. The three-argument form also plays a hit clip and pauses the
 * NavMeshAgent for one second. Reaching zero calls Dead, which strips movement scripts by tag,
 * adds a falling Rigidbody, plays a death clip, destroys the object after five seconds and counts
 * the kill. The animation helpers choose clips from the globally selected character, not from this
 * object.
 */
using UnityEngine;

public class Status : MonoBehaviour{
	
	public int hp = 100;
	public GameObject[] deadbody;
	public AudioClip[]hitsound;
	GameObject animaleHObj;
	Vector3 velositydamage;
	AS_RagdollReplace ragdollReplace;
	
	void Start (){
	
		animaleHObj = GameObject.Find("AnimalHandler");
		
	}
	
	public void ApplyDamage(int damage , Vector3 velosity){
		// Returning early at zero or below keeps Dead from running a second time for the same
		// creature.
		if(hp <=0)
			return;
		hp -= damage;
		velositydamage = velosity;
		if (hp <=0){
			// Random.Range with ints excludes the upper bound, so this picks 0 to Length-1.
			Dead(Random.Range(0,deadbody.Length));
		}
	}

	public void ApplyDamage(int damage , Vector3 velosity,int deadIndex){
		if(hp <=0)
			return;
		hp -= damage;
		// Example: at hp 100, damage 30 leaves 70, so the creature flinches and resumes after one
		// second. Damage 120 instead drops it to -20 and calls Dead.
		if (hp > 0){
			this.gameObject.animation.Play("getHit");
			this.gameObject.GetComponent<NavMeshAgent>().Stop(true);
			Invoke("RunAgain",1);
		}
		velositydamage = velosity;
		if (hp <=0){
			Dead(deadIndex);
		}
	}
	
	void RunAgain(){
		// Comes back at speed 25 and picks a gait clip by the spawned prefab's clone name.
		this.gameObject.GetComponent<NavMeshAgent>().speed = 25;
		this.gameObject.GetComponent<NavMeshAgent>().Resume();
		if(this.gameObject.name == "ElephantPrefeb(Clone)")
			this.gameObject.animation.Play ("amble");
		else if(this.gameObject.name == "ZebraPre(Clone)")
			this.gameObject.animation.Play ("trot");
		else
		this.gameObject.animation.Play("run");
	}

	public void Dead(int index){
		DeathSound ();
		
		
		
		if(this.gameObject.tag == "ground"){
			// isGrounded is read here, before the StateController is removed below, so the death
			// clip matches air or ground.
			if(this.GetComponent<StateController>().isGrounded)
				DeathGround ();
			else
				DeathAir ();
			if(this.GetComponent("MoveAIRandom") != null )
				Destroy (this.GetComponent("MoveAIRandom"));
			if(this.GetComponent("BackToGround") != null )	
				Destroy (this.GetComponent("BackToGround"));
			if(this.GetComponent("StateController") != null )	
				Destroy (this.GetComponent("StateController"));
			// A gravity Rigidbody is added after the movement scripts are removed, so the body
			// falls.
			Rigidbody r = this.gameObject.AddComponent<Rigidbody>();
			r.useGravity = true;
		}else if(this.gameObject.tag == "flying"){
			if(this.GetComponent("MoveAIRandom") != null )
				Destroy (this.GetComponent("MoveAIRandom"));
			if(this.GetComponent("MoveAI") != null )
				Destroy (this.GetComponent("MoveAI"));
			Rigidbody r = this.gameObject.AddComponent<Rigidbody>();
			r.useGravity =true;
			r.mass =50;
			DeathAir ();
		}
		// Increments the shared kill counter on every call to Dead.
		Destroy(this.gameObject,5);	
		LevelController.totalKilled ++;
	}
	
	/// <summary>
	/// Copies position and rotation from src onto dst, then walks dst's children. A child is
	/// matched to src's child of the same name and recursed into. Children with no match keep their
	/// pose. The impulse is applied once for each transform visited.
	/// </summary>
	public void CopyTransformsRecurse (Transform src, GameObject dst){
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		if(ragdollReplace != null && ragdollReplace.rigidbody){
			ragdollReplace.rigidbody.AddForce(velositydamage,ForceMode.Impulse);
		}
		foreach ( Transform child in dst.transform ) {
			Transform curSrc = src.Find( child.name );
			if ( curSrc ) {
				CopyTransformsRecurse( curSrc,child.gameObject);
			}
		}
	}
	
	void DeathSound(){
		switch(this.gameObject.name){
			case "LionPre(Clone)":
				
			break;
			case "ElephantPrefeb(Clone)":
				
			break;
			case "RhinoPre(Clone)":
			
			break;
			case "ZebraPre(Clone)":
			
			break;
			case "StagPre(Clone)":
			
			break;
			case "WolfPre(Clone)":
			
			break;
		}
	}
	
	
	
	public void Idle (){
		// Switches on the static CharacterSelection.currentFocus, so every Status plays clips for
		// the selected character. A focus outside these four cases plays nothing.
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			this.animation.Play ("idle1");
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("idle1");
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("idle1");
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("idleFloor1");
			break;
		}		
	}
	
	public void Fly(){
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			this.animation.Play ("fly");
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("fly");
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("fly");
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("flyNormal");
			break;
		}	
	}
	
	public void Glide(){
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			this.animation.Play ("glide");
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("glide");
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("glide");
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("glideNormal");
			break;
		}	
	}
	
	
	public void Landing(){
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			this.animation.Play ("landing");
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("glideToLanding");
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("landing");
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("landingFloor");
			break;
		}
	}
	
	public void DeathAir(){
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			// WrapMode.Once makes the death clip run a single time instead of looping.
			this.animation.Play ("inAirDeathGoToFall");
			this.animation["inAirDeathGoToFall"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("inAirDeath");
			this.animation["inAirDeath"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("inAirDeathGoToFall");
			this.animation["inAirDeathGoToFall"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("deathGoToFallNormal");
			this.animation["deathGoToFallNormal"].wrapMode = WrapMode.Once;
			break;
		}
	}
	
	public void DeathGround(){
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			this.animation.Play ("groundedDeath");
			this.animation["groundedDeath"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.duck:
			this.animation.Play ("groundedDeath");
			this.animation["groundedDeath"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.segull:
			this.animation.Play ("groundedDeath");
			this.animation["groundedDeath"].wrapMode = WrapMode.Once;
			break;
		case CharacterSelection.CurrentFocus.eagle:
			this.animation.Play ("deathFloor");
			this.animation["deathFloor"].wrapMode = WrapMode.Once;
			break;
		}
	}
}
