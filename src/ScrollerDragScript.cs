/*
 * Turns a draggable handle into a speed lever. A press records the offset between the handle and
 * the pointer. Dragging then moves the handle vertically, clamped to local y between -0.592 and
 * 0.8. A handle in the bottom 0.2 of that range sets braking, and anywhere else sets acceleration.
 * Update then changes CharterScript.speed by 100 per frame. Touch input is read on Android and
 * iPhone, and the mouse on other platforms, and only colliders tagged "Scroller" respond.
 */
using UnityEngine;

/// <summary>
/// A BoxCollider is required so the raycasts in Update can hit the handle.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour {

	 public GameObject[] changeCamTarget;
     private Vector3 screenPoint;
     private Vector3 offset;
     public GameObject cameraObject;
    private Camera cam;
    
	public GameObject LEngine;
	public GameObject REngine;
    
    public GameObject planeObject;
    private Rigidbody planeObjectRigidbody;
    
	private RaycastHit hit;
    
    private Ray myRay;
    
    private Ray ray;
    private Touch touch;
    
    private int Platform;
    private bool isScrollerSelected;
    public AudioClip breakSound;
    public AudioClip trainRuningSound;
    
    private float oldPositionY;
    
    void Start()
    {
         // cameraObject must carry a Camera, which is used for every ray and screen-to-world
         // conversion.
         cam = cameraObject.camera;
         
		 // The starting height is remembered so that Reset can return the handle to it.
		 oldPositionY = this.transform.position.y;
    }
    
    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset.
    /// speedslow and speedfast are left unchanged.
    /// </summary>
    public void Reset()
    {
		this.transform.position = new Vector3(this.transform.position.x,oldPositionY,this.transform.position.z);
	}
    
    bool speedslow,speedfast;
    void Update ()
    {
		// The change is per frame, not per second. At 60 fps accelerating adds 6000 per second,
		// and CharterScript clamps that to 5500 on its next Move. Braking from 50 gives -50, which
		// is clamped to 0.
		if(speedslow==true && CharterScript.speed>0){CharterScript.speed-=100;}
		if(speedfast==true){CharterScript.speed+=100;}
		  if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
           {
              for(int i=0;i<Input.touchCount;i++)
                {
                 touch = Input.GetTouch(i);
                 ray = cam.ScreenPointToRay(touch.position);
                 
                  isScrollerSelected=false;
                  
                  if (Physics.Raycast(ray, out hit)) 
                   {   
                       if ((hit.collider != null) && (hit.collider.tag == "Scroller")) 
                       {
                         if(touch.phase == TouchPhase.Began)
                              OnMouseDownEvent(touch.position);
                          
                        
                         if(touch.phase == TouchPhase.Moved)
                              OnMouseDragEvent(touch.position);
                       }
                    }
                }
           }
         else
          {    
              ray = cam.ScreenPointToRay(Input.mousePosition);
              if (Physics.Raycast(ray, out hit)) 
              {  
                   if((hit.collider!=null) && (hit.collider.tag=="Scroller"))
                   {
                     if(Input.GetMouseButtonDown(0))
                        OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
                     
                     // GetMouseButton also holds on the press frame, so a drag step follows the
                     // offset computed just above.
                     if(Input.GetMouseButton(0))
                    	OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
                   }
               }
          }
    }
    
	bool isCalledOnce;
	
	void OnMouseDownEvent(Vector2 touch)
	{
           // x is fixed by Utils.getX(74) and the depth is fixed at 10, so only the pointer's
           // vertical movement changes the offset.
           offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Utils.getX(74),touch.y,10));
      
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		float up = 0.8f;
		float down = -0.592f;
		// The same fixed x and depth as the press are used, so the stored offset lines up.
		Vector3 curScreenPoint = new Vector3(Utils.getX(74),touch.y,10);
           
           Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
		   
		  
           transform.position = curPosition;
           
           
            
           
		   // Outside the range, y is clamped and local x and z are reset to 0. For example, a
		   // local y of 0.9 becomes 0.8.
		   if(transform.localPosition.y <= down || transform.localPosition.y >= up)
		   {
		       float y =Mathf.Clamp(transform.localPosition.y,down,up);
			   transform.localPosition = new Vector3(0,y,0f);
		   }
		   
		   // The threshold is -0.392. For example, y of -0.5 brakes, while y of 0 accelerates.
		   if(transform.localPosition.y<= down + .2f)
		   {
			   print("start");speedslow=true;speedfast=false;
		   }
		   else {if(isCalledOnce==false){isCalledOnce=true;} print("run");speedslow=false;speedfast=true;}
	}

}
