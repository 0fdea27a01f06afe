// Stand-in for EZ GUI's UIStateToggleBtn: a control showing one of its named states.
using UnityEngine;

public class UIStateToggleBtn : AutoSpriteControlBase
{
    public string[] states = new string[0];

    int m_curStateIndex;

    public string StateName
    {
        get { return m_curStateIndex < states.Length ? states[m_curStateIndex] : string.Empty; }
    }

    // A name that is none of the states leaves the state as it is.
    public void SetToggleState(string stateName)
    {
        int i = System.Array.IndexOf(states, stateName);
        if(i >= 0)
        {
            m_curStateIndex = i;
        }
    }
}
