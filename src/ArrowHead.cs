using UnityEngine;

using UnityEngine.UI;


public class ArrowHead : MonoBehaviour {
	
	public GameObject[] totalTargetPlaces;
	
	public GameObject targetPlace;
	
	public GameObject distanceText;
	public GameObject distanceText1;
	public int targetNum;
	public GameObject finalDestiEffect;

	// Use this for initialization
	void Start () {
	targetPlace=totalTargetPlaces[targetNum];
	}
	
	// Update is called once per frame
	void Update () {
	// Destroyed targets compare equal to null, so targetNum lands one past the last destroyed
	// slot; this assumes targets are cleared in array order. Once the last one is gone there is
	// nothing left to point at.
	for(int i=0;i<totalTargetPlaces.Length;i++)
				{
						if(totalTargetPlaces[i]==null)
						{
							targetNum=(i+1);
						}
				}
	if(targetNum<totalTargetPlaces.Length)
	{
	transform.LookAt(totalTargetPlaces[targetNum].transform.position);
	// The cast truncates rather than rounds, so 12.9 units shows as "12m".
	distanceText.GetComponent<Text>().text =  (int)Vector3.Distance(gameObject.transform.position, totalTargetPlaces[targetNum].transform.position ) + "m";
	distanceText1.GetComponent<Text>().text =  (int)Vector3.Distance(gameObject.transform.position, totalTargetPlaces[targetNum].transform.position ) + "m";
	}
		
	if(GameController_TLC.areaCleared==true)
	{
	finalDestiEffect.SetActive(true);
	}
		
	}
}
