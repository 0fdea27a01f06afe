/*
 * Turns touch strokes on this panel into gesture matches and reports them as spell ids. Start
 * registers every spell that has a move string under its id. TouchBegan starts a capture,
 * TouchMove adds points no more often than every captureInterval seconds, and TouchEnd stops the
 * capture. The gesture library's match and no-match events both go to spellMatchHandler, with a
 * match passing the id and a score. A track object follows the finger and is destroyed when the
 * touch ends or no touches remain.
 */
using UnityEngine;
using System.Collections.Generic;
using Welmeren.Lab.Gesture;

public class SpellDrawPanel : Touchable {

    public SpellMatcher spellMatchHandler { get; set; }

    public void AddGesture(string present, string move)
    {
        // Registers an extra gesture alongside the spell gestures added in Start.
        m_Gesture.AddGesture(present, move, null);
    }

    void Start()
    {
        m_Gesture.Init();
        SpellDatabase spellDatabase = GO.Get<SpellDatabase>();
        foreach(var spell in spellDatabase.items) {
            if(!string.IsNullOrEmpty(spell.move)) {
                m_Gesture.AddGesture(System.Convert.ToString(spell.id), spell.move, null);
            }
        }

        m_Gesture.GestureMatchEvent += new MouseGesture.GestureMatchDelegate(GestureMatchEvent);
        m_Gesture.GestureNoMatchEvent += new MouseGesture.GestureNoMatchDelegate(GestureNoMatchEvent);
    }

	private Vector3 ScreenToPanelPoint(Vector3 mousePos)
	{
		// Uses the panel's depth from the camera as z, so the touch lands on the panel's plane in
		// world space.
		return Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y,
			transform.position.z - Camera.main.transform.position.z));
	}
	
    public override void TouchBegan(Vector3 position)
    {
        if(!enable) {
            return;
        }

        Clear();
        m_LastCaptureTime = Time.realtimeSinceStartup;
        // The gesture receives screen coordinates with y flipped by GetY, not the world point used
        // for the track.
        m_Gesture.StartCapture(GetX(position.x), GetY(position.y));
        m_StartCapture = true;
        
		Vector3 touchPosition = ScreenToPanelPoint(position);
        // Reuses an existing track object rather than making a second one.
        if(m_Track == null) {
            m_Track = Instantiate(track) as GameObject;
        }

        m_Track.transform.position = touchPosition;
        m_Track.transform.position += offsetToCamera;
        m_Track.layer = gameObject.layer;
    }

    public override void TouchMove(Vector3 position)
    {
        if (!enable)
        {
            return;
        }

        // A move that arrives while no capture is running starts one instead of adding a point.
        if(!m_StartCapture) {
            TouchBegan(position);
        } else

		if (Time.realtimeSinceStartup - m_LastCaptureTime >= captureInterval)
		{
			// Reached only once captureInterval seconds have passed since the last point; with
			// 0.05, moves 30 ms apart are dropped.
			Vector3 pos = ScreenToPanelPoint(position);
            if(m_Track == null) {
                m_Track = (GameObject)Instantiate(track);
			}

			m_Track.transform.position = pos;
            m_Track.transform.position += offsetToCamera;
            m_Gesture.Capturing(GetX(position.x), GetY(position.y));
			m_LastCaptureTime = Time.realtimeSinceStartup;
		}
	}

    public override void TouchEnd(Vector3 position)
    {
        if(!enable) {
            return;
        }
        m_Gesture.StopCapture();
        Clear();
        Destroy(m_Track);
        m_Track = null;
        m_StartCapture = false;
    }

    public override void Update()
    {
        base.Update();
        // Cleans up a track left behind when touches vanish without TouchEnd, and resets the flag
        // so the next move starts a fresh capture.
        if(!HasTouches() && m_Track != null) {
            Destroy(m_Track);
            m_Track = null;
			m_StartCapture = false;
        }
    }
    
    void Clear()
    {
        m_MoveTrack.Clear();
    }

    private int GetX(float x)
    {
        return (int)x;
    }

    private int GetY(float y)
    {
        // Flips y so 0 is the top row; on a 1080-high screen a touch at y 1000 becomes 80.
        return (int)(Screen.height - y);
    }
    
    void GestureMatchEvent(MouseGestureEventArgs args)
    {
        Logger.Log("Matched move:" + args.Present + " Rating:" + args.Fiability);
        if(spellMatchHandler != null)  {
            // The score falls as Fiability rises: 0 gives 1.0, 10 gives 0.5, 20 gives 0, and
            // values above 20 go negative.
            spellMatchHandler(args.Present, 1.0f - args.Fiability / 20.0f);
        } else {
            Logger.Log("No match Event handler.");
        }
    }
    
    void GestureNoMatchEvent()
    {
        if(spellMatchHandler != null)  {
            // A null id with score 0 tells the handler nothing matched.
            spellMatchHandler(null, 0);
        }
        Logger.Log("No matched move.");
    }

    public bool enable;
    public float captureInterval;
    public float minPointDistance;

    /// additional offset to camera position and so can be use to change
    /// the track position
    public Vector3 offsetToCamera;

    public GameObject track;

    List<Vector3> m_MoveTrack = new List<Vector3>();
    float m_LastCaptureTime;
    GameObject m_Track;
    MouseGesture m_Gesture = new MouseGesture();
    bool m_StartCapture;
}
