// Stand-in for Unity's serialized prefabs and scenes: reads a plain layout format (one object a
// line, two spaces of indent a level, "Name [-] [Component(field=value)]")
// and builds the objects, their components and the references between them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal class Layout
    {
        internal string name;
        readonly List<Node> nodes = new List<Node>();
        static Dictionary<string, Layout> cache = new Dictionary<string, Layout>();
        static Dictionary<string, Type> componentTypes;

        class Node
        {
            internal string name;
            internal int depth;
            internal bool inactive;
            internal List<KeyValuePair<string, string>> components = new List<KeyValuePair<string, string>>();
        }

        internal static Layout Read(string path)
        {
            if (cache.TryGetValue(path, out Layout layout)) return layout;
            layout = new Layout { name = Path.GetFileNameWithoutExtension(path) };
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].TrimEnd();
                if (line.Trim().Length == 0) continue;
                List<string> tokens = Tokens(line.Trim());
                Node node = new Node { name = tokens[0], depth = (line.Length - line.TrimStart().Length) / 2 };
                foreach (string token in tokens.Skip(1))
                {
                    if (token == "-") { node.inactive = true; continue; }
                    int open = token.IndexOf('(');
                    node.components.Add(open < 0
                        ? new KeyValuePair<string, string>(token, "")
                        : new KeyValuePair<string, string>(token.Substring(0, open), token.Substring(open + 1, token.Length - open - 2)));
                }
                layout.nodes.Add(node);
            }
            return cache[path] = layout;
        }

        static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= line.Length; i++)
            {
                if (i < line.Length && line[i] == '(') depth++;
                if (i < line.Length && line[i] == ')') depth--;
                if (i == line.Length || (line[i] == ' ' && depth == 0))
                {
                    if (i > start) tokens.Add(line.Substring(start, i - start));
                    start = i + 1;
                }
            }
            return tokens;
        }

        /// <summary>Builds the layout's objects into the scene and returns its roots.</summary>
        internal static List<GameObject> Build(Layout layout, Transform parent)
        {
            List<GameObject> built = new List<GameObject>();
            List<GameObject> roots = new List<GameObject>();
            Stack<GameObject> path = new Stack<GameObject>();
            foreach (Node node in layout.nodes)
            {
                GameObject go = new GameObject(node.name) { active = !node.inactive };
                while (path.Count > node.depth) path.Pop();
                if (path.Count > 0) go.transform.SetParent(path.Peek().transform, false);
                else
                {
                    go.transform.SetParent(parent, false);
                    roots.Add(go);
                }
                path.Push(go);
                built.Add(go);
            }
            List<KeyValuePair<Component, string>> settings = new List<KeyValuePair<Component, string>>();
            for (int i = 0; i < built.Count; i++)
                foreach (KeyValuePair<string, string> spec in layout.nodes[i].components)
                {
                    if (!ComponentTypes().TryGetValue(spec.Key, out Type type)) throw new Exception("layout " + layout.name + ": no component " + spec.Key);
                    settings.Add(new KeyValuePair<Component, string>(built[i].AddComponent(type), spec.Value));
                }
            foreach (KeyValuePair<Component, string> setting in settings)
                foreach (string pair in setting.Value.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0))
                {
                    int eq = pair.IndexOf('=');
                    Set(setting.Key, pair.Substring(0, eq).Trim(), pair.Substring(eq + 1).Trim(), built, layout.name);
                }
            return roots;
        }

        static Dictionary<string, Type> ComponentTypes()
        {
            if (componentTypes == null)
                componentTypes = typeof(Layout).Assembly.GetTypes()
                    .Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                    .ToDictionary(t => t.Name);
            return componentTypes;
        }

        static void Set(Component component, string field, string value, List<GameObject> built, string layoutName)
        {
            if (component is Animator animator)
            {
                if (field == "length") animator.length = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                else animator.states[field] = value.Split('+');
                return;
            }
            if (component is UI.Button button && field == "onClick")
            {
                string[] target = value.Split('.');
                // The listener goes to the first component with that type name anywhere in the
                // layout, and only to a method with no parameters, whereas a Unity button's
                // persistent call targets one exact object and can pass an argument.
                Component handler = built.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == target[0]);
                if (handler == null) throw new Exception("layout " + layoutName + ": no " + target[0] + " for " + value);
                MethodInfo method = handler.GetType().GetMethod(target[1], Type.EmptyTypes);
                button.onClick.AddListener(() => method.Invoke(handler, null));
                return;
            }
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(field, flags);
                if (f != null) { f.SetValue(component, Convert(f.FieldType, value, built)); return; }
                PropertyInfo p = t.GetProperty(field, flags);
                if (p != null) { p.SetValue(component, Convert(p.PropertyType, value, built)); return; }
            }
            throw new Exception("layout " + layoutName + ": " + component.GetType().Name + " has no " + field);
        }

        static object Convert(Type type, string value, List<GameObject> built)
        {
            if (type.IsArray)
            {
                string[] items = value.Split('+');
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Convert(type.GetElementType(), items[i], built), i);
                return array;
            }
            if (value == "_") return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(Sprite)) return new Sprite(value);
            // A reference is resolved by name to the first built object of the layout with that
            // name, whereas Unity keeps the exact object, even when names repeat.
            if (type == typeof(GameObject)) return built.First(o => o.name == value);
            if (typeof(Component).IsAssignableFrom(type)) return built.First(o => o.name == value).GetComponent(type);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
