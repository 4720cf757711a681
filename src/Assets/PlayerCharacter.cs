/*
 * Tracks player health: each hit clears the game-wide unhurt flag, and at zero health the player
 * dies.
 */
using UnityEngine;

public class PlayerCharacter : MonoBehaviour 
{
    private GameInfo m_GameInfo;
    private PlayerController m_PlayerController;
	private Transform m_Transform;
	public float m_Health = 3;

	// Use this for initialization
	void Start () 
	{
		m_Transform = transform;
		m_GameInfo = GameObject.FindWithTag ("GameInfo").GetComponent<GameInfo> ();
		m_PlayerController = m_Transform.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void TakeDamage(float a_Amount = 1)
	{
		m_GameInfo.Unhurt = false;
		m_Health -= a_Amount;
		if (m_Health <= 0) 
		{
			Die();
		}
	}

	/// <summary>
	/// Clearing Alive stops PlayerController reading input, and the added obstacle makes navmesh
	/// agents avoid the body.
	/// </summary>
	void Die()
	{
		m_PlayerController.Alive = false;
		m_Transform.gameObject.AddComponent<NavMeshObstacle>();
	}
}
