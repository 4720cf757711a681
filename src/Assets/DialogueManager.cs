/*
 * Holds one speech-bubble message and its box size, and clears it after a delay. A new message
 * replaces the old one at once.
 */
using UnityEngine;
using System.Collections;

public class DialogueManager : MonoBehaviour {

    private string m_CurrentMessage;
    private float m_MessageWidth;
    private float m_MessageHeight;

    void Start () {
        CurrentMessage = string.Empty;
    }

    void Update () {
    }

    public float MessageWidth
    {
        get { return m_MessageWidth; }
        set { m_MessageWidth = value; }
    }

    public float MessageHeight
    {
        get { return m_MessageHeight; }
        set { m_MessageHeight = value; }
    }

    public string CurrentMessage
    {
        get { return m_CurrentMessage; }
        set { m_CurrentMessage = value; }
    }

    /// <summary>
    /// Each call starts its own timer, and every timer clears whatever message is current. For
    /// example, a 3-second message followed one second later by a 2-second one makes both disappear
    /// together, three seconds after the first.
    /// </summary>
    public void AddMessage (string a_Message, int a_Time = 1, float a_MessageWidth = 60, float a_MessageHeight = 20)
    {
        m_CurrentMessage = a_Message;

        m_MessageWidth = a_MessageWidth;
        m_MessageHeight = a_MessageHeight;

        StartCoroutine(WaitAndDelete(a_Time, a_Message));
    }

    IEnumerator WaitAndDelete (int a_Time, string a_Message)
    {
        yield return new WaitForSeconds(a_Time);
        CurrentMessage = string.Empty;
    }
}
