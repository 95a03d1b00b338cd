/*
 * Moves the camera when the mouse rests in a strip along any screen edge. After the Center button
 * is pressed, it also eases the camera each frame until the target sits at the middle of the view.
 * The center flag keeps centering on until the remaining offset is tiny.
 */
using UnityEngine;

public class RTScamera : MonoBehaviour {

    public Transform target;
    public bool center = false;
    public float dampTime = 0.15f;
    Vector3 velocity = Vector3.zero;
    public float camSpeed = 0.3f;
    public float GUISize = 16;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {

        // The strips are GUISize pixels thick in screen coordinates. Input.mousePosition starts at
        // the bottom-left, so the strip at y 0 is the bottom edge. With a width of 800 and GUISize
        // 16, the right strip covers x 784 to 800.
        Rect bottom       = new Rect(0                      , 0                       , Screen.width      , GUISize);
        Rect top       = new Rect(0                      , Screen.height - GUISize , Screen.width      , GUISize);
        Rect left       = new Rect(0                      , 0                       , GUISize           , Screen.height);
        Rect right       = new Rect(Screen.width - GUISize , 0                       , GUISize           , Screen.height);


        if(Input.GetButtonDown("Center"))
        {
            center=true;
        }

        // Each strip is tested separately, so a corner lies in two strips and moves the camera
        // diagonally, camSpeed per frame along its local axes.
        if (bottom.Contains (Input.mousePosition)) {
            transform.Translate(0f,-camSpeed,0f);
        }

        if (top.Contains (Input.mousePosition)) {
            transform.Translate(0f,camSpeed,0f);
        }

        if (left.Contains (Input.mousePosition)) {
            transform.Translate(-camSpeed,0f,0f);
        }

        if (right.Contains (Input.mousePosition)) {
            transform.Translate(camSpeed,0f,0f);
        }

        if(center && target)
        {
            // The viewport depth puts the centre point on the target's plane.
            Vector3 point = camera.WorldToViewportPoint(target.position);
            // delta is the world offset from the view centre to the target.
            Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }


        // Vector3 equality in Unity is approximate, so this turns centering off once the remaining
        // offset is nearly zero.
        if(target && transform.position == (transform.position + target.position - camera.ViewportToWorldPoint(new Vector3(0.5f,0.5f,camera.WorldToViewportPoint(target.position).z))))
        {
            center=false;
        }
    }
}
