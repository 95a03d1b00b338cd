/*
 * Moves the player from the input axes, drives the walk animation, flips the sprite to face its
 * direction and sorts it by its base child. Each contact with an item raises score, and at 13
 * monstro is destroyed.
 */
using UnityEngine;

public class isometricMovement : MonoBehaviour {
	
	public float speedY = 1;
	public float speedX = 1;


	public GameObject monstro;
	public int score;

	
	int order;
	Animator anim;
	
	Transform basePoint;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		basePoint = transform.Find("base");
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Clearing both first leaves the idle values when no axis is held.
		anim.SetFloat("speedy",0);
		anim.SetFloat("speedx",0);
		
		if(Input.GetAxis("Vertical")>0)
		{
			anim.SetFloat("speedy",Input.GetAxis("Vertical"));
			anim.SetFloat("speedx",0);
			transform.Translate(0,Input.GetAxis("Vertical")*speedY*Time.deltaTime,0);
			
		}
		if(Input.GetAxis("Vertical")<0)
		{
			anim.SetFloat("speedy",-1);
			Debug.Log("passou");
			anim.SetFloat("speedx",0);
			transform.Translate(0,Input.GetAxis("Vertical")*speedY*Time.deltaTime,0);
			
		}
		if(Input.GetAxis("Horizontal")>0)
		{
			
			// Turning 180 degrees about y also reverses the local x axis, so the step is negated
			// to still move toward positive world x.
			transform.eulerAngles= new Vector2(0,180);
			transform.Translate(Input.GetAxis("Horizontal")*speedX*Time.deltaTime*-1,0,0);
			anim.SetFloat("speedx",Mathf.Abs( Input.GetAxis("Horizontal")));
			anim.SetFloat("speedy",0);
			
		}
		if(Input.GetAxis("Horizontal")<0)
		{
			
			
			transform.eulerAngles= new Vector2(0,0);
			transform.Translate(Input.GetAxis("Horizontal")*speedX*Time.deltaTime,0,0);
			anim.SetFloat("speedx",Mathf.Abs( Input.GetAxis("Horizontal")));
			anim.SetFloat("speedy",0);
		}
		
		order=(int)(basePoint.position.y*-10);
		renderer.sortingOrder=order;

		Debug.Log (score + "/13");

		// score only rises by one per item contact, so reaching exactly 13 marks the win.
		if (score == 13) 
		{
			Debug.Log ("VENCEUUUU!");
			Destroy (monstro);
		}
	}

	public void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag =="item")
		{
			score++;
			Destroy(col.gameObject);
		}
	}
}
