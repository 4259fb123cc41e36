using UnityEngine;

/// <summary>
/// Logs every child of deadBody, at any depth, whose name matches exactly. The search includes
/// deadBody itself.
/// </summary>
public class testing1 : MonoBehaviour {

	public Transform deadBody;
	// Use this for initialization
	void Start () {


		Transform[] myTrans = deadBody.GetComponentsInChildren<Transform>();

		foreach(Transform myT in myTrans){
		
			if(myT.gameObject.name == "commanche_propeller"){
			
				print("name"+myT.gameObject.name);
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
