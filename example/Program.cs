// The start: does the engine's part. It builds the scenes, runs frames, and passes typed
// commands as taps; the screen's lines go to standard output.
//   OBJECT.Method [arg]   a tap on a button that calls that method (then one frame runs)
//   OBJECT.field value    a drag that sets a value (a slider's value, which fires its event)
//   wait SECONDS          the game runs that long in frames of 1/60 s
//   prefs                 prints every PlayerPrefs key and value
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.FilePath = "playerprefs.txt";
        EngineHost.Output = Console.Out;
        Scenes.Register();
        EngineHost.Start("Start");
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(new[] { ' ' }, 2);
            if (words[0] == "wait") EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "prefs")
                foreach (var kv in PlayerPrefs.All.OrderBy(k => k.Key, StringComparer.Ordinal))
                    Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            else
            {
                string error = Tap(words[0], words.Length > 1 ? words[1] : null);
                if (error != null) Console.WriteLine(error);
            }
        }
    }

    /// <summary>Calls OBJECT.Method with the argument, then runs one frame; null when done.</summary>
    public static string Tap(string command, string arg)
    {
        int dot = command.IndexOf('.');
        if (dot < 0) return "unknown command " + command;
        string objectName = command.Substring(0, dot), member = command.Substring(dot + 1);
        GameObject go = EngineHost.Find(objectName);
        if (go == null) return "no object " + objectName;
        if (member == "SetActive") go.SetActive(bool.Parse(arg));
        else if (!go.activeInHierarchy) return objectName + " is not on the screen";
        else if (!CallOn(go, member, arg)) return "no " + member + " on " + objectName;
        EngineHost.Frame(1f / 60f);
        return null;
    }

    static bool CallOn(GameObject go, string member, string arg)
    {
        foreach (Component c in go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go))
        {
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                try { m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) }); }
                catch (TargetInvocationException e) { EngineHost.LogException(e.InnerException); }
                return true;
            }
            PropertyInfo p = c.GetType().GetProperty(member);
            if (p != null && arg != null)
            {
                p.SetValue(c, Convert.ChangeType(arg, p.PropertyType, CultureInfo.InvariantCulture));
                return true;
            }
        }
        return false;
    }
}
