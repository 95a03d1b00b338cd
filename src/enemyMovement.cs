/*
 * Moves an enemy straight toward its target each frame and sets walk animation parameters. It also
 * keeps its sprite's sort order tied to the height of its base child. Touching an object tagged
 * Player destroys that object.
 */
using UnityEngine;

public class enemyMovement : MonoBehaviour {
	public Transform target;
	int directionx;
	int directiony;
	bool tracking;
	int contx;
	int conty;
	Vector3 dif;
	
	public float speed=1.5f;
	float trackInertia=.8f;
	float x=0;
	float y=0;
	float z=0;
	int order;
	Transform basePoint;
	Animator anim;
	
	

	void Start () {
		directionx=1;
		directiony=1;
		basePoint = transform.Find("base");
		anim = GetComponent<Animator>();

	}
	void Update () {
		if (target)
			track ();
		
			// Lower base points get higher orders, so objects further down draw in front; a base
			// at y 2.5 gives order -25.
			order=(int)(basePoint.position.y*-10);
			renderer.sortingOrder=order;
		
	
	}

	public void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag =="Player")
		{
			Debug.Log("colidiu");
			Destroy(col.gameObject);
		}
	}
	public void track()
	{
		x = target.position.x-transform.position.x;
		y = target.position.y-transform.position.y;

		if(x>0)
		{
			anim.SetFloat("speedx",1);
			anim.SetFloat("speedy",0);
			
		}
		else if(x<0)
		{
			
			anim.SetFloat("speedx",1);
			anim.SetFloat("speedy",0);
			
		}
		// These checks run after the horizontal ones, so any vertical difference leaves speedy at
		// 1.
		if(y>0)
		{
			
			anim.SetFloat("speedx",0);
			anim.SetFloat("speedy",1);
			
		}
		else if(y<0)
		{
			
			anim.SetFloat("speedx",0);
			anim.SetFloat("speedy",1);
		}

		var dif =target.position - transform.position;
		// Normalising makes each step speed times frame time, whatever the distance.
		dif.Normalize ();
		transform.Translate(dif * Time.deltaTime * speed);
	}
	
	public void movex(int direction)
	{
		transform.Translate(speed*direction*Time.deltaTime,0,0);
	}
	
	public void movey(int direction)
	{
		transform.Translate(0,speed*direction*Time.deltaTime,0);
	}
}
