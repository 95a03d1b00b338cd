using UnityEngine;

public class orderlayer : MonoBehaviour {

	Transform basePoint;
	int order;
	// Use this for initialization
	void Start () {
		basePoint=transform.Find("base");
	}
	
	// Update is called once per frame
	void Update () {
		// Base y times -10, truncated: y -0.35 gives 3, so lower sprites draw in front.
		order=(int)(basePoint.position.y*-10);
		renderer.sortingOrder=order;
	}
}
