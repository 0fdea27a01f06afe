/*
 * Counts the frames rendered in each one-second interval and draws that count as an on-screen FPS
 * label.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float m_FPS;
    private float m_LastFrameCount;

    // Use this for initialization
    void Start()
    {
        m_LastFrameCount = Time.frameCount;
        InvokeRepeating("ReportFPS", 1, 1);
    }

    private void ReportFPS()
    {
        // Runs once a second, so the difference is frames per second, e.g. 1830 - 1770 = 60; it
        // reads 0 until the first report.
        m_FPS = Time.frameCount - m_LastFrameCount;
        m_LastFrameCount = Time.frameCount;
    }

    void OnGUI()
    {
        GUILayout.Label(string.Format("FPS:{0:N0}", m_FPS));
    }
}
