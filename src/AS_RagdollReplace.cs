/*
 * Holds a look-at object that defaults to its hierarchy's root.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
	public GameObject LootAtObject;
	
	void Start(){
		if(LootAtObject == null)
			LootAtObject = transform.root.gameObject;
	}
	
	
}
