// The start: does the Unity player's part. It loads the game's scenes, runs their frames and takes a player's
// input from standard input, one command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Gameplay;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int prefsAt = Array.IndexOf(args, "--prefs");
            PlayerPrefs.UseFile(prefsAt >= 0 ? args[prefsAt + 1] : "playerprefs.txt");
            Scenes.Register();
            Player.LoadScene("mainmenu");
            // The tester settings apply before any scene script reads them, even if the panel is never opened.
            SingletonMonoBehaviour<TestConfigMono>.Instance.Init();
            Player.Step();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<string> words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToList();
                if (words.Count == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    if (!Run(words))
                    {
                        return 0;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs one command; false on quit.
        /// </summary>
        static bool Run(List<string> words)
        {
            switch (words[0])
            {
                case "show":
                    Player.Roots.ToList().ForEach(root => Show(root, 0));
                    break;
                case "click":
                    Find(string.Join(" ", words.Skip(1)), true).GetComponents<MonoBehaviour>().ToList().ForEach(b => Player.Send(b, "OnClick"));
                    Player.Step();
                    break;
                case "call":
                    Call(Find(words[1], false), words[2], words.Skip(3).ToArray());
                    Player.Step();
                    break;
                case "key":
                    Player.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    break;
                case "wait":
                    Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "tower":
                    GameData.Instance.AddTower(new TowerModel());
                    Player.Step();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        /// <summary>
        /// NAME, or NAME#N for the N-th shown object of that name, in the order of the scene's tree. A call
        /// reaches a hidden object when none of that name is shown.
        /// </summary>
        static GameObject Find(string name, bool shownOnly)
        {
            string[] parts = name.Split('#');
            int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
            List<GameObject> named = Player.Roots.SelectMany(Tree).Where(o => o.name == parts[0]).ToList();
            List<GameObject> shown = named.Where(o => o.activeInHierarchy).ToList();
            GameObject found = (shown.Count > 0 || shownOnly ? shown : named).ElementAtOrDefault(index);
            if (found == null)
            {
                throw new ArgumentException("no object " + name);
            }
            return found;
        }

        static IEnumerable<GameObject> Tree(Transform transform)
        {
            return new[] { transform.gameObject }.Concat(transform.Cast<Transform>().SelectMany(Tree));
        }

        /// <summary>
        /// Calls a public method, or sets a public property, of the object or of a component on it, as a
        /// button's inspector event would.
        /// </summary>
        static void Call(GameObject gameObject, string methodName, string[] args)
        {
            foreach (object target in new object[] { gameObject }.Concat(gameObject.GetComponents<Component>()))
            {
                MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
                    ?? target.GetType().GetProperty(methodName)?.SetMethod;
                if (method != null && args.Length == method.GetParameters().Length)
                {
                    object[] values = method.GetParameters()
                        .Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                    try
                    {
                        method.Invoke(target, values);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine("exception: " + e.InnerException);
                    }
                    return;
                }
            }
            Console.WriteLine("no method " + methodName + " on " + gameObject.name);
        }

        /// <summary>
        /// The active objects as an indented tree: position, label texts, sprites and control values.
        /// </summary>
        static void Show(Transform transform, int depth)
        {
            GameObject gameObject = transform.gameObject;
            if (!gameObject.activeSelf)
            {
                return;
            }
            string line = new string(' ', depth * 2) + gameObject.name;
            Vector3 position = transform.position;
            if (transform.localPosition.x != 0 || transform.localPosition.y != 0)
            {
                line += string.Format(CultureInfo.InvariantCulture, " @({0:0.##}, {1:0.##})", position.x, position.y);
            }
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                if (component is UILabel label)
                {
                    line += " \"" + label.text + "\"";
                }
                else if (component is UISprite sprite)
                {
                    line += " [" + sprite.spriteName + " " + sprite.width + "x" + sprite.height + "]";
                }
                else if (component is UnityEngine.UI.Text text)
                {
                    line += " \"" + text.text + "\"";
                }
                else if (component is UnityEngine.UI.InputField input)
                {
                    line += " \"" + input.text + "\"";
                }
                else if (component is UnityEngine.UI.Slider slider)
                {
                    line += " value=" + slider.value.ToString(CultureInfo.InvariantCulture);
                }
                else if (component is UnityEngine.UI.Toggle toggle)
                {
                    line += " isOn=" + toggle.isOn;
                }
            }
            Console.WriteLine(line);
            foreach (Transform child in transform)
            {
                Show(child, depth + 1);
            }
        }
    }
}
