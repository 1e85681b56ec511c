// The host's commands, each of one line: they drive the engine stand-in's frames and input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// How many Engine.Log and Engine.Sounds entries Show has already printed, so each show lists
    /// only newer ones; fingers is the last finger id given out, so the first touch gets 1.
    /// </summary>
    static int shownLog, shownSounds, fingers;

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Empty pieces are dropped, so "  wait   1 " gives ["wait", "1"], and a blank line prints
        // nothing.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        // The rest is rejoined with single spaces, so a button label that contains spaces can
        // still be named.
        string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : "";
        switch (w[0])
        {
            case "wait":
                // Seconds become frames of 0.02 s: "wait 1" runs Math.Round(1 / 0.02) = 50 frames,
                // or fewer if the game quits meanwhile.
                for (int i = (int)Math.Round(Number(w[1]) / Time.fixedDeltaTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                return "";
            case "click":
                Drawn button = Button(arg);
                if (button == null) return "no button " + arg;
                // The frame reads Click in its OnGUI pass and then clears it, so the click lands
                // on one frame only.
                Engine.Click = button.Rect.center;
                Engine.Frame();
                return "";
            case "axis": Input.Axes[w[1]] = Number(w[2]); return "";
            // Down is emptied after each frame, so GetButtonDown is true for the next frame only,
            // while GetButton stays true until release.
            case "hold": Input.Held.Add(arg); Input.Down.Add(arg); return "";
            case "release": Input.Held.Remove(arg); return "";
            case "press":
                Input.Held.Add(arg); Input.Down.Add(arg);
                Engine.Frame();
                Input.Held.Remove(arg);
                return "";
            case "touch":
                var at = new Vector2(Number(w[1]), Number(w[2]));
                // Moves the first touch not yet ended, or else starts a new finger: two touch
                // commands with a frame between give finger 1 Began, then finger 1 Moved.
                int down = Input.Touches.FindIndex(t => t.phase != TouchPhase.Ended);
                if (down < 0) Input.Touches.Add(new Touch { fingerId = ++fingers, position = at, phase = TouchPhase.Began });
                else Input.Touches[down] = new Touch { fingerId = Input.Touches[down].fingerId, position = at, phase = TouchPhase.Moved };
                return "";
            case "lift":
                // The engine drops ended touches after the next frame.
                for (int i = 0; i < Input.Touches.Count; i++) Input.Touches[i] = new Touch { fingerId = Input.Touches[i].fingerId, position = Input.Touches[i].position, phase = TouchPhase.Ended };
                return "";
            case "load": Engine.Load(arg); return "";
            case "show": return Show();
            default: return "unknown command " + w[0];
        }
    }

    /// <summary>The button drawn last frame whose label, or else whose skin name, is the name.</summary>
    public static Drawn Button(string name) =>
        Engine.ScreenList.LastOrDefault(d => d.Kind == "button" && d.Text == name)
        ?? Engine.ScreenList.LastOrDefault(d => d.Kind == "button" && d.Text == "" && d.Skin == name);

    /// <summary>
    /// Invariant culture, so "0.5" parses alike on any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static string Show()
    {
        var o = new StringBuilder();
        o.AppendLine("level " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
        foreach (Drawn d in Engine.ScreenList.Where(d => d.Kind != "group")) o.AppendLine("  " + d);
        // Only sounds since the last show, one entry per name in first-played order, with a count
        // when a name repeats, as in "laser0 x3".
        o.AppendLine("sounds: " + string.Join(", ", Engine.Sounds.Skip(shownSounds).GroupBy(l => l).Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : ""))));
        foreach (var g in Engine.Log.Skip(shownLog).GroupBy(l => l)) o.AppendLine("log: " + g.Key + (g.Count() > 1 ? " (x" + g.Count() + ")" : ""));
        shownSounds = Engine.Sounds.Count;
        shownLog = Engine.Log.Count;
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null) o.AppendLine("player at " + player.transform.position + ", health " + player.GetComponent<HealthScript>().Health);
        if (Application.loadedLevelName.StartsWith("Stage")) o.AppendLine("score " + ScoreManagerScript.Score());
        o.Append("prefs: " + string.Join(", ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value)));
        return o.ToString();
    }
}
