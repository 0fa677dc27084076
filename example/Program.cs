// The start program. Unity is the host of these scripts and cannot run here, so this does the host's
// part: it registers the two scenes of Scenes, loads the menu, runs the frames and turns each typed
// line into what a player presses, then prints what is on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start(0);
        PrintScreen();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            PrintScreen();
        }
    }

    /// <summary>Loads that scene and runs the frame in which its scripts start.</summary>
    public static void Start(int scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Step();
    }

    /// <summary>One frame, and one more when it loaded a scene, so that the new scene's scripts start.</summary>
    public static void Step()
    {
        if (Engine.Frame())
            Engine.Frame();
    }

    /// <summary>
    /// One typed line: "&lt;object&gt; &lt;method&gt; [argument]" presses the button wired to that
    /// method of the object's script, "key &lt;KeyCode&gt;" presses a key for a frame, "drag x0 y0 x1
    /// y1" drags a finger on the look area, "slide &lt;object&gt; &lt;value&gt;" moves a scrollbar,
    /// slider or toggle, and "wait &lt;seconds&gt;" runs the frames of that time.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length == 0)
                Step();
            else if (words[0] == "key")
                Key(Enum.Parse<KeyCode>(words[1]));
            else if (words[0] == "wait")
                Wait(Number(words[1]));
            else if (words[0] == "drag")
                Drag(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
            else if (words[0] == "slide")
                Slide(words[1], words[2]);
            else
                Press(words);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.frameLength); i++)
        {
            Step();
        }
    }

    public static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Step();
        Input.SetKey(key, false);
    }

    static void Press(string[] words)
    {
        GameObject target = GameObject.Find(words[0]);
        if (target == null)
        {
            Console.WriteLine("no " + words[0] + " on screen");
            return;
        }
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
            if (method == null)
                continue;
            object[] arguments = method.GetParameters()
                .Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            Step();
            return;
        }
        Console.WriteLine(words[0] + " has no button " + words[1]);
    }

    /// <summary>One finger: down, begin drag, drag, a frame, end drag, up.</summary>
    public static void Drag(Vector2 from, Vector2 to)
    {
        GameObject player = GameObject.Find("Player");
        PlayerControlScript look = player == null ? null : player.GetComponent<PlayerControlScript>();
        if (look == null || !look.touchArea.gameObject.activeInHierarchy)
        {
            Console.WriteLine("no look area on screen");
            return;
        }
        look.touchArea.Press(from);
        look.OnBeginDrag(new PointerEventData { position = from });
        look.OnDrag(new PointerEventData { position = to });
        Step();
        look.OnEndDrag(new PointerEventData { position = to });
        look.touchArea.Release();
    }

    static void Slide(string name, string value)
    {
        GameObject target = GameObject.Find(name);
        Toggle toggle = target == null ? null : target.GetComponent<Toggle>();
        Scrollbar scrollbar = target == null ? null : target.GetComponent<Scrollbar>();
        Slider slider = target == null ? null : target.GetComponent<Slider>();
        if (toggle != null)
            toggle.isOn = bool.Parse(value);
        else if (scrollbar != null)
            scrollbar.value = Number(value);
        else if (slider != null)
            slider.value = Number(value);
        else
            Console.WriteLine("no " + name + " to slide on screen");
        Step();
    }

    /// <summary>Each active object, indented under its parent, with what it shows.</summary>
    public static void PrintScreen()
    {
        Console.WriteLine("--");
        foreach (GameObject o in GameObject.all.Where(o => o.transform.parent == null))
        {
            Print(o, "");
        }
    }

    static void Print(GameObject o, string indent)
    {
        if (!o.activeSelf)
            return;
        Console.WriteLine(indent + o.name + string.Concat(o.GetComponents<Component>().Select(Describe)));
        foreach (GameObject child in GameObject.all.Where(c => c.transform.parent == o.transform))
        {
            Print(child, indent + "  ");
        }
    }

    static string Describe(Component c)
    {
        FormattableString shown = c switch
        {
            Text t when t.enabled => $" \"{t.text}\"",
            Image i => $" fill={i.fillAmount:0.##} alpha={i.color.a:0.##}",
            Slider s => $" value={s.value:0.##}",
            Scrollbar s => $" value={s.value:0.##}",
            Toggle t => $" {(t.isOn ? "on" : "off")}",
            Camera cam => $" fov={cam.fieldOfView:0.##} facing {cam.transform.forward}",
            NavMeshAgent a => $" at {a.transform.position}",
            EnemyScript e => $" health={e.health}",
            _ => $""
        };
        return FormattableString.Invariant(shown);
    }
}
