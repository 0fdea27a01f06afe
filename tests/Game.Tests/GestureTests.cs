/*
 * Feeds touches to a SpellDrawPanel in a freshly reset engine and records the spell id and quality
 * its match handler reports. Draw rebuilds the camera, spell database and panel for every stroke,
 * sends the first point as Began and the rest as Moved, then ends on the last point. The fields
 * start at values set by no test, so a later null spell shows the handler ran and matched nothing.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Strokes drawn as touches (960x640 screen, y up) on a SpellDrawPanel holding the spells of
/// spells.json; spell 100's move is a caret.
/// </summary>
public class GestureTests
{
    string m_Spell = "none";
    float m_Quality = -1;

    void Draw(params int[] xy)
    {
        EnginePlayer.Reset();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        SceneData.Fill(new GameObject("SpellDatabase").AddComponent<SpellDatabase>(), "spells.json");
        SpellDrawPanel panel = new GameObject("SpellDrawPanel").AddComponent<SpellDrawPanel>();
        panel.enable = true;
        panel.track = new GameObject("Track");
        panel.spellMatchHandler = (id, quality) => { m_Spell = id; m_Quality = quality; };
        EnginePlayer.Step();
        for (int i = 0; i < xy.Length; i += 2) {
            Touch(i == 0 ? TouchPhase.Began : TouchPhase.Moved, xy[i], xy[i + 1]);
        }
        // The last point is sent again as Ended, so a stroke needs at least one x,y pair.
        Touch(TouchPhase.Ended, xy[xy.Length - 2], xy[xy.Length - 1]);
    }

    static void Touch(TouchPhase phase, int x, int y)
    {
        EnginePlayer.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
        EnginePlayer.Step();
    }

    [Fact]
    public void Spell100sStrokeCastsItAtFullQuality()
    {
        Draw(300, 220, 480, 400, 660, 220);
        Assert.Equal("100", m_Spell);
        Assert.Equal(1f, m_Quality);
    }

    [Fact]
    public void ANearStrokeCastsItAtALowerQuality()
    {
        Draw(300, 220, 480, 400, 560, 180);
        Assert.Equal("100", m_Spell);
        Assert.InRange(m_Quality, 0.05f, 0.95f);
    }

    [Fact]
    public void AStraightLineMatchesNoSpell()
    {
        for (int a = 0; a < 8; a++) {
            // Eight 200-pixel lines at 45-degree steps from the centre; for a = 1 the end is (480
            // + 141, 320 + 141).
            Draw(480, 320, 480 + (int)Math.Round(200 * Math.Cos(a * Math.PI / 4)), 320 + (int)Math.Round(200 * Math.Sin(a * Math.PI / 4)));
            Assert.Null(m_Spell);
        }
    }

    [Fact]
    public void AScribbleMatchesNoSpell()
    {
        Draw(300, 300, 420, 380, 350, 250, 500, 330, 380, 420, 520, 240, 330, 330, 460, 450);
        Assert.Null(m_Spell);
        Assert.Equal(0f, m_Quality);
    }
}
