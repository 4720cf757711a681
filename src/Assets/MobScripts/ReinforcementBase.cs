/*
 * Spawner for reinforcement mobs. Each CallMob uses up one of m_CallCount calls and spawns a mob
 * primed with the last player position.
 */
using UnityEngine;

public class ReinforcementBase : MonoBehaviour 
{
    private Transform m_Transform;

    public Transform m_ReinforcementMob;

    private Vector3 m_LastPlayerPosition;

    public float m_CallCount = 10;
    private float m_CurrentMobInBase;

    public Vector3 LastPlayerPosition
    {
        get { return m_LastPlayerPosition; }
        set { m_LastPlayerPosition = value; }
    }

    private void Start()
    {
        m_Transform = transform;
        m_CurrentMobInBase = m_CallCount;
    }

    private void Update () 
    {
    
    }

    public void CallMob()
    {
        m_CurrentMobInBase--;
        // The count is decremented before the check, so with m_CallCount 10, calls one to ten
        // spawn and any later call does nothing.
        if (m_CurrentMobInBase >= 0)
        {
            Transform mob = Instantiate(m_ReinforcementMob, m_Transform.position, Quaternion.identity) as Transform;
            mob.GetComponent<MobController>().LastPlayerPosition = m_LastPlayerPosition;
        }
    }
}
