/*
 * Drives the game from text instead of touch. Main fixes the culture, points PlayerPrefs at a file
 * and builds the scene through SceneBuilder.Build, then hands each standard-input line to Run
 * until input ends or a quit command returns false. Press, move, release and wait advance the
 * engine in fixed 1/30-second ticks, while look and click only read or tap the current scene. Look
 * and FindActive both search Engine.Objects and share one visibility rule: an object counts as
 * seen only under at least one panel, with no ancestor panel at zero alpha.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: builds the scene and runs it, taking one command a line from standard input in place
/// of the player's taps (look, click, press, move, release, wait, quit).
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame at 30 per second; wait multiplies seconds by 30 to get its tick count, so that
    /// factor and this value must change together.
    /// </summary>
    const float kFrame = 1f / 30f;

    public static void Main(string[] p_args)
    {
        // The game's data and texts use '.' decimals and English grouping.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // --prefs PATH picks the preferences file; without the flag, or with the flag as the last
        // argument and no path after it, prefs.txt is used. For args "--prefs a.txt" the index is
        // 0 and 0 + 1 < 2, so a.txt is taken. The result is made absolute against the current
        // working directory.
        int l_prefs = Array.IndexOf(p_args, "--prefs");
        PlayerPrefs.FilePath = Path.GetFullPath(l_prefs >= 0 && l_prefs + 1 < p_args.Length ? p_args[l_prefs + 1] : "prefs.txt");
        // Build must run before any command, since every command looks up objects the builder
        // creates.
        SceneBuilder.Build();

        string l_line;
        // ReadLine returns null at end of input, which ends the loop and quits the engine here;
        // the quit command instead returns early, because Run has already called Engine.Quit.
        while ((l_line = Console.ReadLine()) != null)
        {
            if (!Run(l_line))
            {
                return;
            }
        }
        Engine.Quit();
    }

    /// <summary>
    /// Runs one command; false once the game has quit.
    /// </summary>
    public static bool Run(string p_line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the runs,
        // so "  press  10 20 " gives three words; a blank line gives none and is ignored.
        string[] l_words = p_line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (l_words.Length == 0)
        {
            return true;
        }
        float l_x = 0f, l_y = 0f;
        // True only for exactly three words whose second and third parse as floats under the
        // invariant culture set in Main. "press 10 abc" or a fourth word makes it false and the
        // usage line prints; when the first parse fails the second is never tried.
        bool l_point = l_words.Length == 3 && float.TryParse(l_words[1], out l_x) && float.TryParse(l_words[2], out l_y);
        float l_seconds = 0f;
        switch (l_words[0])
        {
            case "look":
                Console.Write(Look());
                break;
            case "click":
                // Needs exactly one more word, NAME or PANEL/NAME; any other word count leaves the
                // target null, and the message then says "(none given)" even if extra words were
                // typed.
                GameObject l_target = l_words.Length == 2 ? FindActive(l_words[1]) : null;
                if (l_target == null)
                {
                    Console.WriteLine("no active object named " + (l_words.Length == 2 ? l_words[1] : "(none given)"));
                }
                else if (!UICamera.Tap(l_target))
                {
                    Console.WriteLine(l_words[1] + " does not take taps now");
                }
                break;
            case "press":
            case "move":
            case "release":
                if (!l_point)
                {
                    Console.WriteLine("usage: " + l_words[0] + " X Y");
                    break;
                }
                // The second argument is true for press and move and false only for release;
                // exactly one frame then runs.
                Input.SetMouse(new Vector3(l_x, l_y, 0f), l_words[0] != "release");
                Engine.Tick(kFrame);
                break;
            case "wait":
                if (l_words.Length != 2 || !float.TryParse(l_words[1], out l_seconds))
                {
                    Console.WriteLine("usage: wait SECONDS");
                    break;
                }
                // Seconds are rounded to whole frames: "wait 1" runs 30 ticks, "wait 2.5" runs 75,
                // and "wait 0.01" rounds 0.3 to 0 and runs none. A negative value also gives a
                // count at or below zero, so the loop does nothing.
                for (int i = Mathf.RoundToInt(l_seconds * 30f); i > 0; i--)
                {
                    Engine.Tick(kFrame);
                }
                break;
            case "quit":
                // Quitting here means Main returns without calling Engine.Quit a second time.
                Engine.Quit();
                return false;
            default:
                Console.WriteLine("unknown command: " + l_words[0] + " (look, click NAME, press X Y, move X Y, release X Y, wait SECONDS, quit)");
                break;
        }
        return true;
    }

    #region Looking
    /// <summary>
    /// The active object of that name ("NAME" or "PANEL/NAME"), one on a visible panel first.
    /// </summary>
    public static GameObject FindActive(string p_path)
    {
        // Only the first and last path parts are used: "a/b/c" looks for c with an ancestor named
        // a, and b is never read. The ancestor test includes the object itself, so "x/x" matches
        // an object named x. Among the active matches, the first that IsVisible accepts wins;
        // otherwise the first in Engine.Objects order; null when none match.
        string[] l_parts = p_path.Split('/');
        string l_name = l_parts[l_parts.Length - 1];
        List<GameObject> l_found = Engine.Objects.Where(o => o.activeInHierarchy && o.name == l_name
            && (l_parts.Length == 1 || Ancestors(o).Any(t => t.name == l_parts[0]))).ToList();
        return l_found.FirstOrDefault(IsVisible) ?? l_found.FirstOrDefault();
    }

    /// <summary>
    /// Yields the object's own transform first, then each parent up to the root.
    /// </summary>
    static IEnumerable<Transform> Ancestors(GameObject p_go)
    {
        for (Transform l_t = p_go.transform; l_t != null; l_t = l_t.parent)
        {
            yield return l_t;
        }
    }

    // Active, and under at least one panel, none of them faded out.
    static bool IsVisible(GameObject p_go)
    {
        if (!p_go.activeInHierarchy)
        {
            return false;
        }
        // The object's own UIPanel counts too, so a panel object is visible by itself when its
        // alpha is above zero; a widget with no panel anywhere above it is never visible.
        UIPanel[] l_panels = Ancestors(p_go).Select(t => t.GetComponent<UIPanel>()).Where(p => p != null).ToArray();
        return l_panels.Length > 0 && l_panels.All(p => p.alpha > 0f);
    }

    static string ScreenPoint(Transform p_t)
    {
        // Viewport coordinates run 0 to 1 from the bottom-left, so scaling by the screen size
        // gives pixels with y up: viewport (0.5, 0.25) on a 1024 by 768 screen prints (512, 192),
        // rounded by the format.
        Vector3 l_view = Camera.main.WorldToViewportPoint(p_t.position);
        return string.Format("({0:0}, {1:0})", l_view.x * Screen.width, l_view.y * Screen.height);
    }

    static bool OnScreen(Transform p_t)
    {
        // Only x and y are tested, with the edges 0 and 1 counted as inside; depth is not checked.
        Vector3 l_view = Camera.main.WorldToViewportPoint(p_t.position);
        return l_view.x >= 0f && l_view.x <= 1f && l_view.y >= 0f && l_view.y <= 1f;
    }

    /// <summary>
    /// What a player sees: the visible screens, their buttons and texts, the medal count, and in a
    /// level the flag, the enemies and pickups on screen, and the active weapon.
    /// </summary>
    public static string Look()
    {
        StringBuilder l_text = new StringBuilder();
        // Visibility is computed once, and every section below filters this list, so nothing on a
        // hidden or faded panel appears in any section.
        List<GameObject> l_seen = Engine.Objects.Where(IsVisible).ToList();
        // Kept out of the general label list below and reported on its own "medals:" line instead.
        UILabel l_medals = SharedUIManager.MedalCountLabel;

        // Top-level panels only: a visible UIPanel with no UIPanel on any ancestor (Skip(1) leaves
        // out the object itself), so a scroll view's nested panel is not listed.
        l_text.AppendLine("panels: " + string.Join(", ", l_seen.Where(o => o.GetComponent<UIPanel>() != null
            && Ancestors(o).Skip(1).All(t => t.GetComponent<UIPanel>() == null)).Select(o => o.name)));
        // A button is a visible object with an enabled Collider and either UIButton or
        // UIEventListener; a UIButton whose isEnabled is false still lists, marked " (disabled)",
        // and a non-empty sprite name follows in brackets.
        l_text.AppendLine("buttons: " + string.Join(", ", l_seen.Where(o => o.GetComponent<Collider>() != null && o.GetComponent<Collider>().enabled
            && (o.GetComponent<UIButton>() != null || o.GetComponent<UIEventListener>() != null))
            .Select(o => o.name + (o.GetComponent<UIButton>() != null && !o.GetComponent<UIButton>().isEnabled ? " (disabled)" : "")
            + (o.GetComponent<UISprite>() != null && !string.IsNullOrEmpty(o.GetComponent<UISprite>().spriteName) ? " [" + o.GetComponent<UISprite>().spriteName + "]" : ""))));
        // A label needs to be enabled, non-empty, with finalAlpha above zero and its position on
        // screen; the text prints as it is, so a label holding line breaks spans several output
        // lines.
        foreach (UILabel l_label in l_seen.Select(o => o.GetComponent<UILabel>()).Where(l => l != null && l.enabled && l != l_medals && !string.IsNullOrEmpty(l.text) && l.finalAlpha > 0f && OnScreen(l.transform)))
        {
            l_text.AppendLine("label " + l_label.name + ": " + l_label.text);
        }
        foreach (UITexture l_texture in l_seen.Select(o => o.GetComponent<UITexture>()).Where(t => t != null && t.mainTexture != null))
        {
            l_text.AppendLine("texture " + l_texture.name + ": " + l_texture.mainTexture.name);
        }
        foreach (SpriteSkinChanged l_sprite in l_seen.Select(o => o.GetComponent<SpriteSkinChanged>()).Where(s => s != null))
        {
            l_text.AppendLine("sprite " + l_sprite.name + ": " + l_sprite.GetComponent<UISprite>().spriteName);
        }
        if (l_medals != null && IsVisible(l_medals.gameObject))
        {
            l_text.AppendLine("medals: " + l_medals.text);
        }

        // The level section prints only while the game screen's object passes IsVisible; enemies
        // and pickups come from their containers but only those inside the viewport.
        if (IsVisible(GameManager.GameScreen.gameObject))
        {
            l_text.AppendLine("flag health: " + GameManager.Health);
            foreach (Enemy l_enemy in GameManager.EnemyContainer.GetComponentsInChildren<Enemy>().Where(e => OnScreen(e.transform)))
            {
                l_text.AppendLine("enemy " + l_enemy.GetType().Name + " at " + ScreenPoint(l_enemy.transform));
            }
            foreach (Drop l_drop in GameManager.PickupsContainer.GetComponentsInChildren<Drop>().Where(d => OnScreen(d.transform)))
            {
                // Drops are told apart by type test: Medal and Ammo by their own kinds, and
                // anything else is cast to Powerup for its type.
                string l_kind = l_drop is Medal ? ((Medal)l_drop).MedalType.ToString()
                    : l_drop is Ammo ? ((Ammo)l_drop).AmmoType.ToString() : ((Powerup)l_drop).PowerupType.ToString();
                l_text.AppendLine("pickup " + l_drop.GetType().Name + " " + l_kind + " at " + ScreenPoint(l_drop.transform));
            }
            Weapon l_weapon = WeaponManager.ActiveWeapon;
            if (l_weapon != null)
            {
                // A CurrentAmmo of int.MaxValue prints as "unlimited"; any other value prints as a
                // number.
                l_text.AppendLine("weapon: " + WeaponManager.ActiveWeaponType + ", ammo " + (l_weapon.CurrentAmmo == int.MaxValue ? "unlimited" : l_weapon.CurrentAmmo.ToString()));
            }
        }
        return l_text.ToString();
    }
    #endregion
}
