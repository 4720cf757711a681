/*
 * Trigger at the level exit: when the Player-tagged collider enters, it sets both its own Win flag
 * and the player's.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    private bool m_Win;

    public bool Win
    {
        get { return m_Win; }
        set { m_Win = value; }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            m_Win = true;
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().Win = true;
        }
    }
}
