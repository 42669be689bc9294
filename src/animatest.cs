/*
 * Asks the Animator to play the named state each frame.
 */
using UnityEngine;

public class animatest : MonoBehaviour {

	public Animator  anim;
	public bool play;
	public string name;


	void Update (){
		
		if (play){
			anim.Play(name);
		}
	}
}
