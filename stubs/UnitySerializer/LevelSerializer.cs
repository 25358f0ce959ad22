// Stand-in for the Unity level serializer: saves the children of an identified object (names, transforms,
// each component's type and its serialized fields of plain types) as text lines, and builds them again
// under a parent, the fields set before Awake.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class UniqueIdentifier : MonoBehaviour
{
    public string Id = Guid.NewGuid().ToString();
}

public static class LevelSerializer
{
    public static byte[] SerializeLevel(bool urgent, string id)
    {
        var root = Object.FindObjectsOfType(typeof(UniqueIdentifier)).Cast<UniqueIdentifier>().First(u => u.Id == id).transform;
        var text = new StringBuilder();
        for (var i = 0; i < root.childCount; i++)
            Write(root.GetChild(i), 0, text);
        return Encoding.UTF8.GetBytes(text.ToString());
    }

    static void Write(Transform t, int depth, StringBuilder text)
    {
        text.AppendLine(string.Join("\t", "O", depth, t.name, Format(t.localPosition), Format(t.localRotation), Format(t.localScale)));
        foreach (var component in t.gameObject.components.Skip(1))
        {
            text.AppendLine("C\t" + component.GetType().AssemblyQualifiedName);
            foreach (var field in Object.SerializedFields(component.GetType()))
            {
                var value = field.GetValue(component);
                var type = field.FieldType;
                if (value != null && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3) || type == typeof(Quaternion)))
                    text.AppendLine("F\t" + field.Name + "\t" + Format(value));
            }
        }
        for (var i = 0; i < t.childCount; i++)
            Write(t.GetChild(i), depth + 1, text);
    }

    public static void LoadNow(byte[] data, GameObject parent)
    {
        GameObject.Build(() =>
        {
            var path = new List<Transform> { parent.transform };
            Component component = null;
            foreach (var line in Encoding.UTF8.GetString(data).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = line.Split('\t');
                if (parts[0] == "O")
                {
                    var depth = int.Parse(parts[1]);
                    path.RemoveRange(depth + 1, path.Count - depth - 1);
                    var t = new GameObject(parts[2]).transform;
                    t.parent = path[depth];
                    t.localPosition = (Vector3)Parse(typeof(Vector3), parts[3]);
                    t.localRotation = (Quaternion)Parse(typeof(Quaternion), parts[4]);
                    t.localScale = (Vector3)Parse(typeof(Vector3), parts[5]);
                    path.Add(t);
                }
                else if (parts[0] == "C")
                    component = path.Last().gameObject.AddComponent(Type.GetType(parts[1]));
                else
                {
                    var field = Object.SerializedFields(component.GetType()).First(f => f.Name == parts[1]);
                    field.SetValue(component, Parse(field.FieldType, parts.Length > 2 ? parts[2] : ""));
                }
            }
        });
    }

    static string Format(object value)
    {
        var v = value is Vector3 ? new[] { ((Vector3)value).x, ((Vector3)value).y, ((Vector3)value).z }
            : value is Quaternion ? new[] { ((Quaternion)value).x, ((Quaternion)value).y, ((Quaternion)value).z, ((Quaternion)value).w }
            : null;
        return v != null ? string.Join(" ", v.Select(f => f.ToString("R", CultureInfo.InvariantCulture))) : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static object Parse(Type type, string text)
    {
        var f = type == typeof(Vector3) || type == typeof(Quaternion) ? text.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray() : null;
        if (type == typeof(Vector3))
            return new Vector3(f[0], f[1], f[2]);
        if (type == typeof(Quaternion))
            return new Quaternion(f[0], f[1], f[2], f[3]);
        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
