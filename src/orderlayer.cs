using UnityEngine;

public class orderlayer : MonoBehaviour {

	Transform bass;
	int order;
	// Use this for initialization
	void Start () {
		bass=transform.Find("base");
	}
	
	// Update is called once per frame
	void Update () {
		// Base y times -10, truncated: y -0.35 gives 3, so lower sprites draw in front.
		order=(int)(bass.position.y*-10);
		renderer.sortingOrder=order;
	}
}
