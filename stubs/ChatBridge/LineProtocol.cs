// Part of the stand-ins for the native ChatBridge and the realm server: the line protocol both
// speak. One message a line, fields separated by tabs, backslash escapes \\ \t \r \n, bools 1/0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ChatBridge
{
    internal static class LineProtocol
    {
        internal static string Field(object value)
        {
            string text = value is bool ? ((bool)value ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
            return (text ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        internal static string[] Split(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\t')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (c == '\\' && i + 1 < line.Length)
                {
                    char e = line[++i];
                    field.Append(e == 't' ? '\t' : e == 'r' ? '\r' : e == 'n' ? '\n' : e);
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
