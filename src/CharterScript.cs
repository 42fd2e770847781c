/*
 * Moves this object along the child transforms of pathsGiven, in hierarchy order, then back again,
 * repeating for as long as stopTrain is false. Update calls Move every frame and also reads mouse
 * clicks on colliders named "slow", "fast" and "top". The static speed is shared with other
 * scripts: PlaneControl displays it and waits for it to reach zero, and ScrollerDragScript adds or
 * subtracts 100 from it each frame. On the first Move, speed is set to 80 and the limit coroutine
 * zeroes it four seconds later.
 */
using UnityEngine;
using System.Collections;
public class CharterScript : MonoBehaviour
{
	
	public GameObject playerCar;
	
	public GameObject pathsGiven;
	public static float speed=0;
	
	public GameObject[] Targets;
	
	bool isComplete;
	int counter;
	
	public bool stopTrain;
	
	public GameObject temp;
	public Transform rotobj;
	
	
	
	void Start()
	{
		// Targets is rebuilt from the children of pathsGiven, so any array assigned in the
		// inspector is replaced.
		Targets = new GameObject[pathsGiven.transform.childCount];
	        for (var t =0; t < pathsGiven.transform.childCount ; t++) {
	            Targets [t] = pathsGiven.transform.GetChild (t).gameObject;
	        }
		counter =0;
		speed = 0;
		
	}
	Ray ray;
	RaycastHit hit;
	public GameObject trainControls;
	bool one,two,three,four,speedslow,speedfast;
	static int controlValue;
	/// <summary>
	/// WaitForSeconds runs on scaled time, so a time scale of 0 delays the reset.
	/// </summary>
	IEnumerator limit()
	{
		yield return new WaitForSeconds(4);
		speed=0;
	}
	void Update()
	{
		Move();
    
    ray=Camera.main.ScreenPointToRay (Input.mousePosition);
    if (Physics.Raycast (ray, out hit)&& Input.GetMouseButtonDown(0))
    {
      if(hit.collider.name == "slow")
      {
        speedslow=true;
        speedfast=false;
      }
      if(hit.collider.name == "fast")
      {
        speedslow=false ;
        speedfast=true;
      }
	  if(hit.collider.name == "top")
	  {
		  // controlValue is static, so clicks from every instance add to the same count.
		  controlValue++;
	  }
		}
	}
	
	bool isStarted;
	public void Move()
	{
		if(stopTrain==false)
		{
			// The clamp runs before the ++ and -- below, so speed can be 5501 or -1 for one frame
			// before the next call clamps it.
			speed=Mathf.Clamp(speed,0,5500);
			if(isStarted==false)
			{
				// Runs once per object because isStarted is never cleared: the vehicle starts at 80 and
				// limit stops it four seconds later.
				speed=80; StartCoroutine("limit"); isStarted=true;
			}
			if(speedslow==true) { speed--; }
			if(speedfast==true) {  speed++; }
	        // MoveTowards never overshoots the waypoint. For example, at speed 80 and 60 fps each
	        // step is about 1.33 units.
	        transform.position=Vector3.MoveTowards (transform.position, Targets[counter].transform.position, speed*Time.deltaTime);
			
			// The target's height is replaced with this object's own y, so LookAt only turns the
			// object about its vertical axis.
			Vector3 vec =new Vector3(Targets[counter].transform.position.x,transform.position.y,Targets[counter].transform.position.z);	
			transform.LookAt(vec);	
			
			
			
	        // A waypoint counts as reached within 0.1 units. With 3 targets, counter goes 0→1→2,
	        // isComplete is set, then counter goes 2→1→0 and isComplete is cleared again.
	        if(Vector3.Distance(Targets[counter].transform.position,transform.position)<.1f && isComplete==false)
	        {
	            if(counter==Targets.Length-1)
	                isComplete=true;
	            else
	                counter+=1;
	
	        }
				else  if(isComplete && Vector3.Distance(Targets[counter].transform.position,transform.position)<.1f )
	        {
	            // With only one target, counter stays at 0 rather than dropping out of range.
	            if(counter>0) counter-=1;
	            if(counter==0)
	                isComplete=false;
	        }
		}
		else
		{
			
		}
	}
	void OnCollisionEnter(Collision col)
	{
		
	
	
	}
	
}
