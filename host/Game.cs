/*
 * Drives the game's scripts from text commands. The constructor clears every writable static field
 * in the scripts' assembly, registers the two scene builders, loads the menu and runs one frame;
 * Run then passes each input line to Do. Do splits a line into words and picks a command. wait
 * advances frames directly. tap, enter/stay/exit, hit/part and axis go through Input, which runs
 * the action and then always runs one more frame. The two Show overloads print the current state
 * to the same writer the engine uses, so command replies and script output appear in the order
 * they happen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: a new start of the player, the frame loop and the
/// player's taps, contacts and joystick, read as typed commands.
/// </summary>
public class Game
{
    /// <summary>
    /// The same writer becomes Engine.Out in the constructor, so replies here and anything the
    /// engine writes end up in one stream.
    /// </summary>
    readonly TextWriter output;

    public Game(TextWriter output, bool unityAds = false)
    {
        this.output = output;
        // Reset runs first, so the Out writer and the scenes registered below are set on the
        // engine after it is cleared.
        Engine.Reset();
        Engine.Out = output;
        // A new start: every script's static field is back at its default.
        foreach (FieldInfo field in typeof(GamePlay).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            // Value types get a fresh default (0, false or a zeroed struct) and reference types
            // get null. Const and readonly statics are filtered out above, because SetValue cannot
            // write a literal.
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Application.bundleIdentifier = "com.example.game";
        if (unityAds)
        {
            Advertisement.Initialize("1000000");
        }
        Engine.AddScene("MainMenu", Scenes.MainMenu);
        Engine.AddScene("GamePlay", Scenes.GamePlay);
        // The menu is loaded and one frame runs before any command is read.
        Engine.LoadScene("MainMenu");
        Engine.Frame();
    }

    public void Run(TextReader input)
    {
        string line;
        // Reading stops at the end of input, and each line is one command.
        while ((line = input.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public void Do(string line)
    {
        // Runs of spaces or tabs count as one separator, so "tap   Play" gives two words, and a
        // blank line gives none and is ignored.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        float a, b;
        // The frame count is a / FrameTime, rounded. With a frame time of 0.02, "wait 1" runs 50
        // frames. Math.Round sends halves to the even number, so 2.5 frames gives 2, and a zero or
        // negative wait runs none. A wait that is not a number falls through to the "can't read"
        // reply.
        if (words[0] == "wait" && words.Length == 2 && Number(words[1], out a))
        {
            for (int i = 0; i < Math.Round(a / Engine.FrameTime); i++)
            {
                Engine.Frame();
            }
        }
        else if (words[0] == "tap" && words.Length == 2)
        {
            Input(() => Tap(words[1]));
        }
        else if (words.Length == 3 && (words[0] == "enter" || words[0] == "stay" || words[0] == "exit"))
        {
            // The verb, capitalised, is added to the prefix, so "enter Hero2 Principal" sends
            // OnTriggerEnter to both objects.
            Input(() => Contact(words[1], words[2], "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), false));
        }
        else if (words.Length == 3 && (words[0] == "hit" || words[0] == "part"))
        {
            Input(() => Contact(words[1], words[2], words[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit", true));
        }
        else if (words[0] == "axis" && words.Length == 3 && Number(words[1], out a) && Number(words[2], out b))
        {
            // The joystick is looked up when the command runs, so axis works only while an active
            // joystick exists in the current scene.
            CNJoystick joystick = UnityEngine.Object.FindObjectOfType<CNJoystick>();
            if (joystick == null)
            {
                output.WriteLine("no joystick on screen");
                return;
            }
            Input(() => joystick.Drag(a, b));
        }
        else if (words[0] == "show" && words.Length == 1)
        {
            Show();
        }
        else if (words[0] == "show" && words.Length == 2)
        {
            Show(words[1]);
        }
        else
        {
            output.WriteLine("can't read: " + line);
        }
    }

    static bool Number(string word, out float value)
    {
        // Invariant culture reads "0.5" the same way under any machine locale, and
        // NumberStyles.Float also accepts a sign and an exponent such as 1e-3.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    // Input comes at the start of a frame; what it destroys or loads takes effect at that frame's end.
    static void Input(Action action)
    {
        // A failing handler is logged instead of ending the run, and the frame below still runs.
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message);
        }
        Engine.Frame();
    }

    void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        // GetComponentsInChildren includes the object itself and, by default, only active
        // children. While a child lock is inactive, the level's own Button is therefore the last
        // one found.
        Button[] buttons = go == null ? new Button[0] : go.GetComponentsInChildren<Button>();
        if (go == null || go.GetComponent<Button>() == null)
        {
            output.WriteLine("no button " + name + " on screen");
        }
        else if (buttons.Last().onClick != null)
        {
            // A button drawn over this one, such as a level's lock, takes the tap.
            buttons.Last().onClick();
        }
    }

    // Both objects get the message with the other's Collider, or the Collision as seen from their side.
    void Contact(string first, string second, string message, bool collision)
    {
        GameObject a = GameObject.Find(first), b = GameObject.Find(second);
        if (a == null || b == null)
        {
            output.WriteLine("no object " + (a == null ? first : second) + " in the scene");
            return;
        }
        Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
        // Both objects must have a Collider, and both Colliders must be enabled, before either
        // object gets a message.
        if (ca == null || cb == null || !ca.enabled || !cb.enabled)
        {
            output.WriteLine("no contact: " + first + " " + second);
            return;
        }
        // a gets its message before b. Each side gets the other's Collider for triggers, or its
        // own view of the Collision.
        a.SendMessage(message, collision ? (object)Collide(a, b) : cb);
        b.SendMessage(message, collision ? (object)Collide(b, a) : ca);
    }

    // The contact lies half a unit from this object's centre towards the other one.
    static Collision Collide(GameObject self, GameObject other)
    {
        // If the two objects stand at the same spot, the direction is zero, so the contact point
        // lies at the centre and the normal is zero.
        Vector3 towards = (other.transform.position - self.transform.position).normalized;
        Rigidbody mine = self.GetComponent<Rigidbody>(), theirs = other.GetComponent<Rigidbody>();
        // A missing Rigidbody counts as standing still. With other moving at (0,0,5) and self at
        // (0,0,2), the relative velocity is (0,0,3).
        Vector3 velocity = (theirs == null ? Vector3.zero : theirs.velocity) - (mine == null ? Vector3.zero : mine.velocity);
        // The normal points from the other object back towards self.
        ContactPoint contact = new ContactPoint { point = self.transform.position + towards * 0.5f, normal = -towards };
        return new Collision { gameObject = other, relativeVelocity = velocity, contacts = new[] { contact } };
    }

    void Show()
    {
        // FindObjectsOfType returns only active objects, so inactive screens and level roots,
        // along with their children, are left out.
        GameObject[] active = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).ToArray();
        output.WriteLine("scene: " + Engine.sceneName);
        output.WriteLine("prefs: " + PlayerPrefs.Dump());
        List<GameObject> listed = new List<GameObject>();
        foreach (GameObject go in active)
        {
            Text text = go.GetComponent<Text>();
            Slider slider = go.GetComponent<Slider>();
            if (text != null || slider != null)
            {
                // A Text takes precedence over a Slider on the same object. A slider at 0.5 prints
                // as 0.50.
                output.WriteLine(go.name + ": " + (text != null ? text.text : slider.value.ToString("0.00", CultureInfo.InvariantCulture)));
                listed.Add(go);
            }
        }
        GameObject[] buttons = active.Where(go => go.GetComponent<Button>() != null).ToArray();
        output.WriteLine("buttons: " + string.Join(" ", buttons.Select(go => go.name)));
        // An object with both a Text and a Button appears on the text lines and on the buttons
        // line, but is left out of this line.
        output.WriteLine("objects: " + string.Join(" ", active.Except(listed).Except(buttons).Select(go => go.name)));
    }

    // One object: where it stands, its Animator, its collider and its mesh.
    void Show(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            output.WriteLine("no object " + name + " in the scene");
            return;
        }
        Transform t = go.transform;
        output.WriteLine(name + ": position " + Format(t.position) + " rotation " + Format(t.rotation.eulerAngles) + " scale " + Format(t.localScale));
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            output.WriteLine("animator" + (animator.enabled ? ": " : " (off): ") + animator.Dump());
        }
        Collider collider = go.GetComponent<Collider>();
        if (collider != null)
        {
            output.WriteLine("collider: " + (collider.enabled ? "on" : "off"));
        }
        MeshFilter filter = go.GetComponent<MeshFilter>();
        if (filter != null)
        {
            // Each vertex is printed with Format, one bracketed triple after another.
            output.WriteLine("vertices: " + string.Join(" ", filter.mesh.vertices.Select(Format)));
        }
    }

    static string Format(Vector3 v)
    {
        // The 0.## format keeps up to two decimals and drops trailing zeros, so (1.5, 0, 2.333)
        // prints as (1.5, 0, 2.33).
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }
}
