using UnityEngine;

public class Headshoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider target){
		// Tag match is exact and case-sensitive; other hits are ignored.
		if(target.tag == "HeadCollider")
		{
			Debug.Log("HEAD  SHOOT");
		}
	}
}
