/*
 * Moves the player through its NavMeshAgent from the horizontal and vertical input axes each
 * frame. Input is read only while Alive is true and Win is false; PlayerCharacter clears Alive on
 * death.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	private Transform m_Transform;
	public float m_MoveSpeed = 1;
	private NavMeshAgent m_NVAgent;
    private bool m_Alive = true;
    private bool m_Win = false;

    public bool Win
    {
        get { return m_Win; }
        set { m_Win = value; }
    }
    public bool Alive
    {
        get { return m_Alive; }
        set { m_Alive = value; }
    }

    public NavMeshAgent NVAgent
    {
        get { return m_NVAgent; }
        set { m_NVAgent = value; }
    }

	// Use this for initialization
	void Start () 
	{
		m_Transform = transform;
		m_NVAgent = m_Transform.GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (m_Alive && !m_Win) 
		{
			CheckInput ();
		}
	}

	private void CheckInput()
	{
		float h = Input.GetAxis ("Horizontal");
		float v = Input.GetAxis ("Vertical");

		// Move applies a per-frame offset, so scaling by deltaTime and m_MoveSpeed gives a
		// per-second speed: an axis held at 1 moves m_MoveSpeed units per second along it.
		m_NVAgent.Move (new Vector3 (h, m_Transform.position.y, v) * Time.deltaTime * m_MoveSpeed);
	}
}
