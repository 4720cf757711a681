/*
 * Makes the VIP wander with a NavMeshAgent between random nodes in rooms Room1 to Room4. It picks
 * a new node whenever it is within 0.5 units of the current one. When the player touches its
 * trigger, it spawns an exit at another random node and passes that Goal to the current Game
 * state. It then stops moving.
 */
using UnityEngine;

public class VIPController : MonoBehaviour
{
    private NavMeshAgent m_NVAgent;
    private Transform m_Transform;
    private Transform m_NodeTransform;
	public Transform m_ExitTransform;
	private bool m_Alive = true;

	// Use this for initialization
	void Start () 
	{
		m_Transform = transform;
		m_NVAgent = m_Transform.GetComponent<NavMeshAgent> ();
		m_NVAgent.SetDestination (GetNextNode ());
	}

	void Update ()
	{
		CheckNodeDistance ();
	}

	void CheckNodeDistance()
	{
		// Checking pathPending keeps a stale remainingDistance from triggering a new node before
		// the path is computed.
		if (m_Alive && !m_NVAgent.pathPending && m_NVAgent.remainingDistance < 0.5f) 
		{
			m_NVAgent.SetDestination (GetNextNode ());
		}
	}

	Vector3 GetNextNode()
	{
		// The integer Range excludes its upper bound, so rooms 1 to 4 are chosen.
		int randRoom = Random.Range (1, 5);
		Transform roomTransform = GameObject.Find("Room"+randRoom).transform.FindChild("Nodes");

		int nodeNumber = roomTransform.childCount;
		int randNode = Random.Range (0, nodeNumber);

		m_NodeTransform = roomTransform.GetChild (randNode).transform;
		return m_NodeTransform.position;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "Player" && m_Alive) 
		{
			// The exit appears half a unit above a random node.
			Transform goalTransform = Instantiate (m_ExitTransform, GetNextNode()+Vector3.up*0.5f, Quaternion.identity) as Transform;
			Game gameState = GameObject.FindWithTag ("GameInfo").GetComponent<GameInfo> ().FSM.CurrentState as Game;
			// The goal is handed over only when the current FSM state is a Game.
			if (gameState != null)
				gameState.ExitGoal = goalTransform.GetComponent<Goal>();
			// Clearing m_Alive stops both node picking and further trigger handling, so only one
			// exit is spawned.
			m_Alive = false;
			m_NVAgent.enabled = false;
		}
	}
}
