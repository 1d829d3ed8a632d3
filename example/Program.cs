// The host: what Unity does for the game. It loads scene 0, runs the frames and reads typed taps:
//   tap OBJECT METHOD [INT]   a button: the public method of the object's script
//   tap OBJECT                a press and release on it
//   drag FROM TO              an item dragged from one slot onto another (TO "-": onto nothing)
//   press KEY                 a key held for one frame
//   axis NAME VALUE           the on-screen joystick
//   wait SECONDS              frames of 0.02 s
//   show OBJECT               its state, its scripts' public fields
// Every line is followed by one frame.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

Engine.BuildLevel = Scenes.Build;
Engine.Load(0);
Engine.Frame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line);
    try
    {
        Host.Do(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("? " + e.Message);
    }
    Host.Run(1);
}

public static class Host
{
    static PointerEventData pointer = new PointerEventData();

    public static void Do(string[] w)
    {
        switch (w[0])
        {
            case "tap" when w.Length > 2: Tap(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : (int?)null); break;
            case "tap": Tap(w[1]); break;
            case "drag": Drag(w[1], w[2]); break;
            case "press": Input.Press(Enum.Parse<KeyCode>(w[1])); break;
            case "axis": CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2])); break;
            case "wait": Run((int)Math.Round(float.Parse(w[1]) / 0.02f) - 1); break;
            case "show": Show(w[1]); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
    }

    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object " + name);

    public static void Tap(string name, string method, int? arg = null)
    {
        foreach (MonoBehaviour script in Find(name).GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method);
            if (m == null) continue;
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new object[] { arg.Value }, null);
            return;
        }
        throw new ArgumentException(name + " has no " + method);
    }

    public static void Tap(string name)
    {
        GameObject o = Find(name);
        Each<IPointerDownHandler>(o, h => h.OnPointerDown(pointer));
        Each<IPointerUpHandler>(o, h => h.OnPointerUp(pointer));
    }

    static void Each<T>(GameObject o, Action<T> call)
    {
        foreach (T handler in o.GetComponents<T>()) call(handler);
    }

    /// <summary>Press, drag and leave FROM; enter and drop on TO; release.</summary>
    public static void Drag(string from, string to)
    {
        GameObject a = Find(from), b = to == "-" ? null : Find(to);
        Each<IPointerDownHandler>(a, h => h.OnPointerDown(pointer));
        Each<IDragHandler>(a, h => h.OnDrag(pointer));
        Each<IPointerExitHandler>(a, h => h.OnPointerExit(pointer));
        if (b != null)
        {
            Each<IPointerEnterHandler>(b, h => h.OnPointerEnter(pointer));
            Each<IDropHandler>(b, h => h.OnDrop(pointer));
        }
        Each<IPointerUpHandler>(a, h => h.OnPointerUp(pointer));
        Input.ReleaseMouse();
    }

    public static void Show(string name)
    {
        GameObject o = Find(name);
        Console.WriteLine(o.name + (o.activeSelf ? " active" : " inactive") + " at " + o.transform.position);
        foreach (Text t in o.GetComponents<Text>()) Console.WriteLine("  Text " + (t.enabled ? "" : "(off) ") + t.text);
        foreach (Image i in o.GetComponents<Image>()) Console.WriteLine("  Image " + (i.enabled ? "" : "(off) ") + i.sprite?.name + " fill " + i.fillAmount);
        foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(Item).Assembly))
        {
            Console.WriteLine("  " + s.GetType().Name);
            foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(s)));
        }
    }

    static string Format(object value)
    {
        if (value is Item item) return item.itemName == null ? "empty" : item.itemName + " x" + item.itemValue;
        if (value is UnityEngine.Object o) return !o ? "none" : o is Component c ? c.gameObject.name : o.name;
        if (value is IList list && !(value is string)) return string.Join("", list.Cast<object>().Select((v, i) => "\n      " + i + ": " + Format(v)));
        return value?.ToString() ?? "none";
    }
}
