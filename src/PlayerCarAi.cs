/*
 * Drives an AI car along the children of PathToFollow with four WheelColliders. Each physics step
 * casts a 4-unit forward ray that brakes for tagged cars, players or humans and two 5-unit side
 * rays that swerve away from them, then advances to the next node or steers toward it. Entering
 * BreakZone forces two seconds of braking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerCarAi : MonoBehaviour {

	public Rigidbody _rigidbody;
	public WheelCollider[] WheelColliders = new WheelCollider[4];
	public Transform[] tireMesh = new Transform[4];
	
	public float COM = 0.05f;
	public float topSpeed = 30.0f;
	public float maxTorque  = 300;

	public float breakSpeed   = 500f;
	public float steeringControl = 55.0f; 
	public float             CurrentSpeed=0;
	public Transform         PathToFollow;
	/// <summary>
	/// Built once in Start; index 0 is PathToFollow itself, because only the car's own transform is
	/// filtered out.
	/// </summary>
	private List<Transform>  nodes;
	public bool              isRunning = true;
	/// <summary>
	/// Starts at 1 and wraps back to 1, skipping the root at index 0.
	/// </summary>
	public int               currentNode = 1;
	public float accelarate;
	public GameObject leftRay;
	public GameObject rightRay;
	private bool SteerLeft;
	private bool SteerRight;
	private bool isbreak;
	
	public Light[] lights;
	// Use this for initialization
	
	void Start () 
	{

		Transform[] pathTransform = PathToFollow.GetComponentsInChildren<Transform>();
		nodes = new List<Transform>();
		
		for (int i = 0; i < pathTransform.Length; i++)
		{
			if (pathTransform[i] != transform)
			{
				nodes.Add(pathTransform[i]);
			}
		}
		
		
		
		_rigidbody = GetComponent<Rigidbody>();
		_rigidbody.GetComponent<Rigidbody>().centerOfMass = new Vector3(0,COM,0);
		
	}
	
	
	void Update()
	{
		UpdateMeshesPositionRotation();
	}
	
	void FixedUpdate () 
	{
		

		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// When the ray is clear, running follows the inverse of isbreak, so a BreakZone stop still
		// applies.
		if (Physics.Raycast (transform.position, fwd,out hit, 4) && (hit.collider.gameObject.tag == "AiCars"|| hit.collider.gameObject.tag == "Player"|| hit.collider.gameObject.tag == "human"))
		{   
			Debug.DrawLine (transform.position, hit.point, Color.white);
			isRunning = false;}
		
		
		else if (!isbreak){isRunning = true;} else if (isbreak) {isRunning = false;}

		
		
		Vector3 leftFwd = leftRay.transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast (leftRay.transform.position, leftFwd,out hit, 5))
		{ 
			if (hit.collider.gameObject.tag == "AiCars"|| hit.collider.gameObject.tag == "Player"|| hit.collider.gameObject.tag == "human")
			{   Debug.DrawLine (leftRay.transform.position, hit.point, Color.red);
				SteerLeft = true;
			}else{SteerLeft = false;}}
		else { SteerLeft = false;}
		
		

		
		Vector3 rightFwd = rightRay.transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast (rightRay.transform.position, rightFwd,out hit, 5))
		{ 
			if (hit.collider.gameObject.tag == "AiCars"|| hit.collider.gameObject.tag == "Player"|| hit.collider.gameObject.tag == "human")
			{    Debug.DrawLine (rightRay.transform.position, hit.point, Color.blue);
				SteerRight = true ;} else{SteerRight = false;}
		}else{SteerRight = false;}
		
		if (isRunning){Accelerate();} else if(!isRunning) {Breaking();} 
		
		Transform[] pathTransform = PathToFollow.GetComponentsInChildren<Transform>();
		// pathTransform has the same count as nodes, so this bounds currentNode; within 4 units
		// the node advances that step without steering.
		if(currentNode < pathTransform.Length) {
			if(Vector3.Distance(nodes[currentNode].position,this.transform.position) < 4f)
				currentNode++;
			else
				ApplySteer();
		}else{
			currentNode = 1;
			
			
		}


		
	}  
	
	
	void UpdateMeshesPositionRotation()
	{
		for (int i = 0; i < 4; i++)
		{
			Quaternion quat;
			Vector3 position;
			WheelColliders[i].GetWorldPose(out position, out quat);
			tireMesh[i].position = position;
			tireMesh[i].rotation = quat;
		}
	}
	
	
	
	
	
	void ApplySteer()
	{
		if (!SteerLeft)
		{
			if (!SteerRight)
			{
				// Steering uses the node's position in car space: a node 3 right and 4 ahead gives
				// 3/5 × 55 = 33 degrees.
				Vector3 relativeVector = transform.InverseTransformPoint(nodes[currentNode].position);
				float newSteer = (relativeVector.x / relativeVector.magnitude) * steeringControl;
				WheelColliders[0].steerAngle = newSteer;
				WheelColliders[1].steerAngle = newSteer;


			}
			
			
		}
		
		if (SteerLeft)
		{
			
			if (!SteerRight)
			{
				
				
				// A left-ray hit alone steers to +45 degrees and a right-ray hit alone to −45;
				// with both flags set no branch runs and the previous angle holds.
				WheelColliders[0].steerAngle = 45;
				WheelColliders[1].steerAngle = 45;
				
				
			}
			
		}
		
		
		if (!SteerLeft)
		{
			if (SteerRight)
			{
				
				float  LeftAngle = -45;
				WheelColliders[0].steerAngle = LeftAngle ;
				WheelColliders[1].steerAngle = LeftAngle;
				
				
			}
		}
		
		
	}
	
	void Accelerate()
	{
		
		maxTorque = 300f;
		
		accelarate = 0.3f;
		
		for (int i = 0; i < 4; i++)
		{  
			// Example: radius 0.4 and 300 rpm give 6 × 0.4 × 300 × 60 / 1000 = 43.2, rounded to
			// 43, above topSpeed 30, so that wheel gets no torque.
			CurrentSpeed = 6f * WheelColliders[i].radius * WheelColliders[i].rpm * 60f / 1000f;
			
			CurrentSpeed = Mathf.Round(CurrentSpeed);
			
			
			
			
			if (CurrentSpeed <topSpeed)
			{
				// Under topSpeed each wheel gets 0.3 × 300 = 90 torque and its brake is released;
				// above it, the brake keeps its last value.
				WheelColliders[i].motorTorque =  accelarate * maxTorque; //motor torque is how hard the wheel should turn. 
				
				
				
				
				WheelColliders[i].brakeTorque = 0;
				
				
				
				
			}
			
			else{WheelColliders[i].motorTorque = 0;}
			
			
			
		}
		// lights needs at least two entries; the first two go off while driving and on while
		// braking.
		for (int i = 0; i < 2;i++){ lights[i].gameObject.SetActive(false);}
		
	}  
	
	void Breaking()
	{
		
		for (int i = 0; i < 4; i++)
		{

			
			WheelColliders[i].brakeTorque = breakSpeed; //brake torque is how hard the wheel should brake.
			
			WheelColliders[i].motorTorque = 0;
			
		} for (int i = 0; i < 2;i++){  lights[i].gameObject.SetActive(true);}
		
		
		
	}  
	
	void OnTriggerEnter(Collider coll) {
		
		// Matches the object's name exactly, not its tag; a second entry starts another timer and
		// whichever ends first clears isbreak.
		if (coll.gameObject.name == "BreakZone") {   isbreak = true;
			
			StartCoroutine ("Run");
			
		}
		
		
		
		
	}
	
	
	
	IEnumerator Run() {
		
		yield return new WaitForSeconds(2);
		isbreak = false;
	}
	
}
