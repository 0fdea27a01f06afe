using UnityEngine;

/// <summary>
/// Shows the time left on its label, one second less each second; tick gets each new value and
/// finished runs at zero, when the label clears.
/// </summary>
[RequireComponent(typeof(SpriteText))]
public class CountdownLabel : MonoBehaviour
{
    public bool showHours = true;

    private int m_Seconds;
    private CountdownDelegate m_Finished;
    private System.Action<int> m_Tick;

    public void Begin(int seconds, CountdownDelegate finished, System.Action<int> tick = null)
    {
        m_Seconds = seconds;
        m_Finished = finished;
        m_Tick = tick;
        CancelInvoke("CountDown");
        Show();
        InvokeRepeating("CountDown", 1f, 1f);
    }

    void CountDown()
    {
        m_Seconds--;
        if (m_Seconds > 0) {
            Show();
            return;
        }
        CancelInvoke("CountDown");
        GetComponent<SpriteText>().Text = string.Empty;
        if (m_Finished != null) {
            m_Finished();
        }
    }

    void Show()
    {
        GetComponent<SpriteText>().Text = Utility.TimeToString(m_Seconds, showHours);
        if (m_Tick != null) {
            m_Tick(m_Seconds);
        }
    }
}
