// The start: a console host that does the engine's part (see README.md for the typed lines).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

if (args.Length > 0)
    Android.UnityPayAbuse.channel = args[0];
UI_Manage.CreateLabel("L_Num").text = "x100";
object[] targets = { Adunion4Unity.Instance, AdVedioCallBack.Instance };

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "touch":
                PlayerLoop.Touch(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "wait":
                PlayerLoop.Run(float.Parse(words[1]));
                break;
            case "label":
                Console.WriteLine(GameObject.Find(words[1]).GetComponent<UILabel>().text);
                break;
            default:
                // Takes the first public method, instance or static, with the same name and
                // parameter count. If none matches, First throws and the catch prints the message.
                var call = targets.SelectMany(t => t.GetType().GetMethods(), (t, m) => new { target = t, method = m })
                    .First(c => c.method.Name == words[0] && c.method.GetParameters().Length == words.Length - 1);
                // A GameObject parameter is found by name. Any other parameter is converted, and a
                // word that cannot be converted throws, for example "abc" for an int.
                object[] values = call.method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject)
                    ? GameObject.Find(words[i + 1]) : Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
                object result = call.method.Invoke(call.target, values);
                if (call.method.ReturnType != typeof(void))
                    Console.WriteLine(result);
                break;
        }
    }
    catch (Exception e)
    {
        // Invoke wraps the method's own exception in a TargetInvocationException, so the inner
        // message is the useful one.
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    PlayerLoop.Frame();
}
