/*
 * The player's side of the example: one command a line, as the README lists them. It sets the
 * input the engine stand-in reads, runs its frames, clicks UI buttons as a Button would, and
 * prints what is in the scene.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Shell
{
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "frames":
                for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                break;
            case "mouse":
                var world = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
                Engine.SetMouse(Camera.main.WorldToScreenPoint(world));
                break;
            case "press":
            case "release":
                if (words.Length > 1 && char.IsLetter(words[1][0]))
                    Engine.SetKey(Enum.Parse<KeyCode>(words[1]), words[0] == "press");
                else
                    Engine.SetButton(words.Length > 1 ? int.Parse(words[1]) : 0, words[0] == "press");
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                foreach (var component in GameObject.Find(words[1]).GetComponents<MonoBehaviour>())
                    component.GetType().GetMethod("OnClick")?.Invoke(component, null);
                break;
            case "list":
                foreach (var obj in Engine.Live())
                    Console.WriteLine(obj.name + " " + obj.transform.position + " scale " + obj.transform.localScale);
                break;
            case "show":
                var shown = GameObject.Find(words[1]);
                Console.WriteLine(shown.name + " (" + shown.tag + ") " + shown.transform.position);
                foreach (var component in shown.GetComponents<Component>())
                {
                    Console.WriteLine("  " + component.GetType().Name);
                    foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                        Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(component)));
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object obj && obj == null || value == null)
            return "null";
        if (value is IEnumerable list && !(value is string))
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
