/*
 * Fish for the jigsaw reward scene. The first instance clones itself ten times into a shared
 * static list, so eleven fish swim, and it adds a touch trigger. Until the trigger is touched,
 * FixedUpdate makes each fish wander toward random targets kept inside a 9 by 7 box around the
 * parent. A touch starts a coroutine that sends each fish along the iTween path mFishPath, 0.32
 * seconds apart, facing the way it moves. After 4.5 more seconds the coroutine exits through
 * MSGExitState. A separate flocking part steers with TankGroup settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PuzzleFish : Puzzle1 {

	protected static int LID = 1 << LayerMask.NameToLayer ("fish");

	const float minMoveCheck = 0.2f;

	private bool _misFishGroup = false;
	private Vector3 _mPrePosition;

	/// <summary>
	/// Shared by all fish. The first fish fills it, and it is cleared when any fish is destroyed.
	/// </summary>
	private static List<PuzzleFish> _mfishList = new List<PuzzleFish>();

	private float leftBorder;
	private float topBorder;

	private Vector3 m_desposition;

	public int groupId;
	public float moveSpeed = 5.0f;
	public float rotateSpeed = 40.0f;

	TankGroup	myGroup;
	float tgtSpeed;
	float speed;
	float currentSpeed;
	Vector3 myMovement = Vector3.zero;

	float m_fishspeed = 1.0f;

	// Use this for initialization
	protected override void Start () {
	
		CopyMySelf10 ();

		leftBorder = 4.5f;
		topBorder = 3.5f;
		
		m_desposition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {

		if (_misFishGroup) {

			OnFishGroupProcess();
		}
		else{ 
			FreeState();
		}
	}

	void OnDestroy() {
		
		// Emptying the list lets a later first fish build a new shoal.
		_mfishList.Clear ();
	}

	public void onTriggerShoalOfFish()
	{
		if (Debug.isDebugBuild) {
			Debug.Log ("pass PuzzleFish " + name);
		}
		StartCoroutine (OneForOneMove ());
	}

	IEnumerator OneForOneMove()
	{
		// Fish enter the path one by one, so eleven fish take about 3.5 seconds to all start
		// moving.
		for (int i = 0; i < _mfishList.Count; i++) {
			
			_mfishList[i].onEnterFishGroupState();
			yield return new WaitForSeconds(0.32f);
			
		}

		yield return new WaitForSeconds (4.5f);
		// SendMessage reaches MSGExitState in Puzzle1, which ends the scene and reports
		// completion.
		SendMessage ("MSGExitState");
	}

	public void onEnterFishGroupState()
	{
		_misFishGroup = true;
		
		Hashtable args = iTween.Hash("path", iTweenPath.GetPath("mFishPath"), "time", 4, "easetype", iTween.EaseType.linear);
		iTween.MoveTo(gameObject, args);
		
		// Stores the start point so OnFishGroupProcess can tell the direction of the first step.
		_mPrePosition = transform.position;
	}


	void OnFishGroupProcess()
	{
		FlipTexture (_mPrePosition, transform.position);
		_mPrePosition = transform.position;
	}


	void CopyMySelf10()
	{
		// Clones run Start as well, but by then the list is already full, so they return here
		// instead of cloning again.
		if (_mfishList.Count > 0) {
			return;		
		}


		_mfishList.Add (gameObject.GetComponent<PuzzleFish>());
		
		for (int i = 0; i < 10; i++) {

			GameObject go = Instantiate(gameObject) as GameObject;
			go.transform.parent = transform.parent;
			// Each clone is placed at a random point within 1 unit of the parent origin in x and
			// y.
			go.transform.localPosition = new Vector3(getR(), getR(), 0.0f);
			_mfishList.Add(go.GetComponent<PuzzleFish>());
		}

		AniSound.pingtu_yuyoudong (gameObject);

		OnTriggerShoalOfFish.OnInitstance (this);
	}

	float getR()
	{
		return Random.Range (-1.0f, 1.0f);
	}

	void OnDrawGizmosSelected() {

		
		Vector3 pos = transform.parent.position;
		
		Gizmos.DrawWireCube (pos, new Vector3 (9.0f, 7.0f, 1.0f));	
	}



	#region F me

	bool FlipTexture(Vector3 p)
	{
		return FlipTexture (p, m_desposition);
	}
	bool FlipTexture(Vector3 p, Vector3 m_desposition)
	{
		// Turns by yaw: a target to the right of p gives 180 degrees, otherwise 0.
		if (m_desposition.x > p.x) {
			
			Vector3 ea = transform.localEulerAngles;
			ea.y = 180.0f;
			transform.localEulerAngles = ea;
		}
		else {
			Vector3 ea = transform.localEulerAngles;
			ea.y = 0.0f;
			transform.localEulerAngles = ea;
		}
		
		return true;
	}

	void FreeState()
	{

		// Moves at m_fishspeed units per second. A new target is only chosen once both x and y
		// have reached the current one.
		transform.position = Vector3.MoveTowards (transform.position, m_desposition, Time.deltaTime * m_fishspeed);
		Vector3 pp = transform.parent.position;
		Vector3 p = transform.position;

		if (Mathf.Approximately (p.x, m_desposition.x) && Mathf.Approximately (p.y, m_desposition.y)) {

			// Offsets of -2.0 to 1.999 in x and -1.0 to 0.999 in y are then clamped to 4.5 and 3.5
			// either side of the parent, which matches the 9 by 7 gizmo.
			float offsetX = Random.Range(-2000, 2000) * 0.001f;
			float offsetY = Random.Range(-1000, 1000) * 0.001f;

			m_desposition.x += offsetX;
			m_desposition.y += offsetY;
			
			m_desposition.x = Mathf.Clamp (m_desposition.x, pp.x - leftBorder, pp.x + leftBorder);
			m_desposition.y =  Mathf.Clamp (m_desposition.y, pp.y - topBorder, pp.y + topBorder);

			// About 30% of picks get a slow 0.10 to 0.39 speed, and about 35% get 0.40 to 0.74.
			// The final else also ends at 0.40 to 0.74.
			if (Random.value < 0.3f) {
				m_fishspeed = Random.Range(10, 40) * 0.01f;
				FlipTexture (p);
			}
			else if (Random.value < 0.5f) {
				m_fishspeed = Random.Range(40, 75) * 0.01f;
				FlipTexture (p);
			}
			else {
				if (Random.value < 0.3f) {

					float distance = Vector3.Distance(transform.position, m_desposition);
					if (distance > 1) {
						if (Random.value < 0.5f) {
							m_fishspeed = 0.75f;
							FlipTexture(p);
						}
					}
					else{
						if (Random.value < 0.5f) {
							m_fishspeed = 0.1f;
							FlipTexture(p);
						}
					}
				}

				m_fishspeed = Random.Range(40, 75) * 0.01f;
				FlipTexture (p);
			}



			
		}

	}



	#endregion



	#region part icecream

	
	public Vector3 position {
		get {
				return transform.position;
		}
	}
	
	public Vector3 movement { get { return myMovement; } }
	

	public void SetGroup (int index)
	{
		myGroup = TankGroup.GetTankGroup (index);
	}

	void OnStart () {
		SetGroup(groupId);
	}

	void OnUpdate () {
		// Steers toward the group target. Inside targetCloseDistance the pull shrinks linearly, so
		// at half that distance it is half weight. Separation and alignment from neighbours are
		// then added.
		Vector3 moveDir = myGroup.targetPosition - position;
		Vector3 groupMove = moveDir.normalized * myGroup.targetWeight;
		if (moveDir.magnitude < myGroup.targetCloseDistance) {
			groupMove *= moveDir.magnitude / myGroup.targetCloseDistance;
		}
		groupMove += GetGroupMovement ();
		
		if ((myGroup.targetPosition - position).magnitude < minMoveCheck)
			tgtSpeed = 0;
		else
			tgtSpeed = moveSpeed;
		// Eases the speed toward moveSpeed, or toward 0 within 0.2 units of the target.
		speed = Mathf.Lerp (speed, tgtSpeed, 2.0f * Time.deltaTime);
		
		Drive (groupMove, speed);
		
	}
	
	
	Vector3 GetGroupMovement () {
		// Finds neighbours within keepDistance on the group's mask layer. Each pushes this fish
		// away harder the closer it is: 1 when touching and 0 at the edge. Their movements are
		// summed for alignment.
		Collider2D[] cols = Physics2D.OverlapCircleAll (position, myGroup.keepDistance, 1 << myGroup.mask);
		Vector3 moveDir;
		
		Vector3 retVec = Vector3.zero;
		Vector3 groupDir = Vector3.zero;
		for (int i = 0; i < cols.Length; i++) {
			var other = cols[i].GetComponent<PuzzleFish>();
			moveDir = position - other.position;
			retVec += moveDir.normalized * (1.0f - moveDir.magnitude/myGroup.keepDistance);
			groupDir += other.movement;
			if (Debug.isDebugBuild)
				Debug.DrawLine (position, other.position, Color.yellow);
		}
		
		return retVec.normalized * myGroup.keepWeight + groupDir.normalized * myGroup.moveWeight;
	}
	
	void Drive (Vector3 direction, float spd) {
		Vector3 dir = direction.normalized;
		float tgtSpeed = spd;
		float tgtRotate = 0;
		float dot = Vector3.Dot (dir, transform.right);
		float dotZ = Vector3.Dot (dir, transform.forward);
		
		// When the target is behind, the turn uses the full sign of dot, so a near-zero dot does
		// not stall the turn.
		if (dotZ < 0)
			dot = Mathf.Sign (dot);
		
		// When the target is more than 0.2 behind, the speed eases toward -8 times spd, so the
		// fish backs up.
		if (dotZ < - 0.2f) {
			tgtSpeed = Mathf.Lerp (currentSpeed, -spd * 8, 4 * Time.deltaTime);
		}
		
		if (dotZ < 0.98f) {
			tgtRotate = Mathf.Clamp (dot * 180.0f, -rotateSpeed, rotateSpeed);
		}

		tgtSpeed *= Mathf.Clamp01 (direction.magnitude);
		// Sideways headings slow the fish: |dot| = 1 keeps 20% of the speed.
		tgtSpeed *= Mathf.Clamp01 (1.0f - Mathf.Abs (dot) * 0.8f);
		transform.Translate (Vector3.forward * tgtSpeed * Time.deltaTime);
		transform.Rotate (Vector3.up * tgtRotate * Time.deltaTime);
		currentSpeed = tgtSpeed;
		// Read by neighbours through movement for their alignment term.
		myMovement = direction * tgtSpeed;

	}

	#endregion


}
