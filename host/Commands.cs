// Stands in for the screen, the mouse and Unity's EventSystem: with no screen, the player's
// clicks come as typed lines, one a line, each echoed:
//   call <Type>.<Method> [args] [@<object>]  calls the public method on the active, enabled object
//                                            of that type (the button's handler); args are numbers,
//                                            true/false, text ("quoted" when it has spaces), enum
//                                            names, or the name/path of an active object whose
//                                            component fits the parameter; @<object> picks one of
//                                            several objects. A handler that the scene wires to
//                                            buttons runs only while such a button is active and
//                                            interactable.
//   pointer <down|up|click|enter|exit> <object name or path>
//                                            the EventSystem's pointer event to that object's handlers
//                                            (a click presses a Button)
//                                            ("name#2": the second object of that name)
//   mouse <x> <y>                            moves the pointer (screen pixels)
//   wait <seconds>                           lets that much game time run
//   show                                     prints each active Text with its object's path
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Commands
{
    public const float FrameTime = 1f / 60f;

    readonly TextWriter output;

    public bool QuitTyped { get; private set; }

    public Commands(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Runs one typed line. An exception is printed and the program goes on.</summary>
    public void Run(string line)
    {
        line = line?.Trim();
        if (string.IsNullOrEmpty(line)) return;
        output.WriteLine("> " + line);
        if (line.StartsWith("#")) return;
        try
        {
            Execute(line);
        }
        catch (Exception ex)
        {
            if (ex is TargetInvocationException tie && tie.InnerException != null) ex = tie.InnerException;
            output.WriteLine("Command failed: " + Describe(ex));
        }
        output.Flush();
    }

    void Execute(string line)
    {
        int space = line.IndexOf(' ');
        string verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (verb)
        {
            case "call": Call(rest); break;
            case "pointer": Pointer(rest); break;
            case "mouse": Mouse(rest); break;
            case "wait": Wait(rest); break;
            case "show": Show(); break;
            case "quit": QuitTyped = true; break;
            default:
                output.WriteLine("Unknown command. Commands: call <Type>.<Method> [args] [@object], pointer <down|up|click|enter|exit> <object>, mouse <x> <y>, wait <seconds>, show, quit");
                break;
        }
    }

    // ---- call ----

    void Call(string rest)
    {
        var tokens = Tokenize(rest);
        if (tokens.Count == 0) throw new ArgumentException("usage: call <Type>.<Method> [args] [@object]");
        string target = null;
        if (tokens.Count > 1 && tokens[tokens.Count - 1].StartsWith("@"))
        {
            target = tokens[tokens.Count - 1].Substring(1);
            tokens.RemoveAt(tokens.Count - 1);
        }
        string head = tokens[0];
        int dot = head.LastIndexOf('.');
        if (dot <= 0 || dot == head.Length - 1) throw new ArgumentException("expected <Type>.<Method>, got " + head);
        Type type = FindComponentType(head.Substring(0, dot));
        string methodName = head.Substring(dot + 1);
        var args = tokens.Skip(1).ToList();

        Component receiver = FindReceiver(type, target);
        var candidates = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .Where(m => m.Name == methodName)
            .Where(m => m.GetParameters().Count(p => !p.IsOptional) <= args.Count && args.Count <= m.GetParameters().Length)
            .ToList();
        if (candidates.Count == 0)
            throw new MissingMethodException($"{type.Name} has no method {methodName} taking {args.Count} argument(s)");

        Exception conversionError = null;
        foreach (var method in candidates)
        {
            object[] values;
            try
            {
                values = ConvertArguments(method.GetParameters(), args);
            }
            catch (Exception ex)
            {
                conversionError = ex;
                continue;
            }
            if (!ButtonAvailable(receiver, method, values))
            {
                output.WriteLine($"The button for {type.Name}.{methodName} is not available.");
                return;
            }
            object result = method.Invoke(receiver, values);
            if (method.ReturnType != typeof(void))
            {
                if (result is System.Collections.IEnumerator routine && receiver is MonoBehaviour mb)
                    mb.StartCoroutine(routine);
                else
                    output.WriteLine("= " + Format(result));
            }
            return;
        }
        throw new ArgumentException($"arguments do not fit {type.Name}.{methodName}: {conversionError?.Message}");
    }

    static Type FindComponentType(string name)
    {
        var assemblies = new[] { typeof(CentralControl).Assembly, typeof(GameObject).Assembly }
            .Concat(AppDomain.CurrentDomain.GetAssemblies()).Distinct();
        foreach (var assembly in assemblies)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            var found = types.FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name));
            if (found != null) return found;
        }
        throw new ArgumentException("no component type named " + name);
    }

    static Component FindReceiver(Type type, string target)
    {
        if (target != null)
        {
            var go = FindObject(target);
            if (go == null) throw new ArgumentException("no active object named " + target);
            var onTarget = go.GetComponent(type);
            for (var t = go.transform; onTarget == null && t != null; t = t.parent) onTarget = t.GetComponent(type);
            if (onTarget == null || onTarget is Behaviour b && !b.enabled) throw new ArgumentException($"{PathOf(go.transform)} has no enabled {type.Name}");
            return onTarget;
        }
        var active = FindActive(type);
        if (active.Length > 0) return active[0];
        throw new ArgumentException("no active object with a " + type.Name);
    }

    /// <summary>
    /// A handler that the scene wires to buttons runs only while one of them, passing the same
    /// arguments, is active and interactable.
    /// </summary>
    static bool ButtonAvailable(Component receiver, MethodInfo method, object[] values)
    {
        var wired = MainSceneBuilder.WiredButtons
            .Where(w => w.handler.Target == (object)receiver && w.handler.Method.MethodHandle == method.MethodHandle).ToList();
        return wired.Count == 0 || wired.Any(w => w.button != null && w.button.isActiveAndEnabled && w.button.interactable && w.arguments.SequenceEqual(values));
    }

    /// <summary>Active, enabled components of that type in the loaded scene.</summary>
    static Component[] FindActive(Type type)
    {
        var method = typeof(UnityEngine.Object).GetMethods(BindingFlags.Public | BindingFlags.Static)
            .First(m => m.Name == "FindObjectsOfType" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
            .MakeGenericMethod(type);
        var all = ((Array)method.Invoke(null, null)).Cast<Component>();
        return all.Where(c => !(c is Behaviour b) || b.enabled).ToArray();
    }

    object[] ConvertArguments(ParameterInfo[] parameters, List<string> args)
    {
        var values = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            if (i >= args.Count)
            {
                values[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : Type.Missing;
                continue;
            }
            values[i] = ConvertArgument(args[i], parameters[i].ParameterType);
        }
        return values;
    }

    static object ConvertArgument(string text, Type type)
    {
        var inv = CultureInfo.InvariantCulture;
        if (type == typeof(string)) return text;
        if (type == typeof(int)) return int.Parse(text, inv);
        if (type == typeof(float)) return float.Parse(text, inv);
        if (type == typeof(double)) return double.Parse(text, inv);
        if (type == typeof(long)) return long.Parse(text, inv);
        if (type == typeof(bool)) return bool.Parse(text);
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(GameObject))
            return FindObject(text) ?? throw new ArgumentException("no active object named " + text);
        if (typeof(Component).IsAssignableFrom(type))
        {
            foreach (var go in FindObjects(text))
            {
                var c = go.GetComponent(type);
                if (c != null) return c;
            }
            throw new ArgumentException($"no active object named {text} with a {type.Name}");
        }
        throw new ArgumentException($"cannot pass '{text}' as {type.Name}");
    }

    // ---- pointer, mouse, wait, show ----

    void Pointer(string rest)
    {
        int space = rest.IndexOf(' ');
        if (space < 0) throw new ArgumentException("usage: pointer <down|up|click|enter|exit> <object name or path>");
        string kind = rest.Substring(0, space).ToLowerInvariant();
        string name = Unquote(rest.Substring(space + 1).Trim());
        var go = FindObject(name);
        if (go == null) throw new ArgumentException("no active object named " + name);

        var data = new PointerEventData(EventSystem.current);
        data.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        switch (kind)
        {
            case "down":
                Input.SetMouseButton(0, true);
                Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                break;
            case "up":
                Input.SetMouseButton(0, false);
                Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                break;
            case "click": Send<IPointerClickHandler>(go, h => h.OnPointerClick(data)); break;
            case "enter": Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(data)); break;
            case "exit": Send<IPointerExitHandler>(go, h => h.OnPointerExit(data)); break;
            default: throw new ArgumentException("pointer event must be down, up, click, enter or exit");
        }
    }

    /// <summary>
    /// As the EventSystem does, the event goes to the first object, from the one named up through
    /// its parents, that has a handler for it, and to each of that object's handlers.
    /// </summary>
    void Send<T>(GameObject go, Action<T> call) where T : class
    {
        for (var t = go.transform; t != null; t = t.parent)
        {
            var handlers = t.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
            if (handlers.Length == 0) continue;
            foreach (var h in handlers) call(h);
            return;
        }
        output.WriteLine($"(no {typeof(T).Name} on {PathOf(go.transform)} or its parents)");
    }

    void Mouse(string rest)
    {
        var parts = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2) throw new ArgumentException("usage: mouse <x> <y>");
        Input.mousePosition = new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), 0);
    }

    void Wait(string rest)
    {
        float seconds = float.Parse(rest.Trim(), CultureInfo.InvariantCulture);
        int frames = Mathf.RoundToInt(seconds / FrameTime);
        for (int i = 0; i < frames && !Application.quitRequested; i++)
            PlayerLoop.Step(FrameTime);
    }

    void Show()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (!text.isActiveAndEnabled || string.IsNullOrWhiteSpace(text.text)) continue;
            output.WriteLine(PathOf(text.transform) + ": " + text.text.Replace("\r", "").Replace("\n", "\\n"));
        }
    }

    // ---- finding objects ----

    public static string PathOf(Transform t)
    {
        var names = new List<string>();
        for (; t != null; t = t.parent) names.Add(t.name);
        names.Reverse();
        return string.Join("/", names);
    }

    /// <summary>
    /// Active scene objects whose name or path is the one given (a path may leave out its first
    /// parents); "name#n" takes the n-th of them.
    /// </summary>
    static IEnumerable<GameObject> FindObjects(string name)
    {
        // "name#2" is the second object of that name or path.
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int nth) && nth >= 1)
            return FindObjects(name.Substring(0, hash)).Skip(nth - 1).Take(1);
        return Match(UnityEngine.Object.FindObjectsOfType<Transform>(), name.Trim('/')).Select(t => t.gameObject);
    }

    static IEnumerable<Transform> Match(IEnumerable<Transform> transforms, string name)
    {
        var list = transforms.Where(t => t != null).ToList();
        var paths = list.Select(t => PathOf(t)).ToList();
        for (int i = 0; i < list.Count; i++) if (paths[i] == name) yield return list[i];
        for (int i = 0; i < list.Count; i++) if (paths[i] != name && list[i].name == name) yield return list[i];
        if (name.Contains("/"))
            for (int i = 0; i < list.Count; i++) if (paths[i].EndsWith("/" + name) && list[i].name != name) yield return list[i];
    }

    static GameObject FindObject(string name) => FindObjects(name).FirstOrDefault();

    // ---- text helpers ----

    static List<string> Tokenize(string text)
    {
        var tokens = new List<string>();
        int i = 0;
        while (i < text.Length)
        {
            if (char.IsWhiteSpace(text[i])) { i++; continue; }
            var sb = new System.Text.StringBuilder();
            bool quoted = false;
            while (i < text.Length && (quoted || !char.IsWhiteSpace(text[i])))
            {
                if (text[i] == '"') quoted = !quoted;
                else sb.Append(text[i]);
                i++;
            }
            tokens.Add(sb.ToString());
        }
        return tokens;
    }

    static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

    static string Format(object value)
    {
        if (value == null) return "null";
        if (value is UnityEngine.Object o) return o == null ? "null" : o.ToString();
        if (value is string s) return s;
        if (value is System.Collections.IEnumerable e)
            return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static string Describe(Exception ex)
    {
        var lines = (ex.StackTrace ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Take(4);
        return ex.GetType().Name + ": " + ex.Message + (lines.Any() ? "\n    " + string.Join("\n    ", lines) : "");
    }
}
