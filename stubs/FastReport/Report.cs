// Stand-in for the FastReport receipt renderer, which no package source here serves. It has only the members
// that SellMedicine.Print calls. Print() does not render the template: it writes the registered data as text to
// the file "<template file>.txt" beside the loaded template, in place of a printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace FastReport
{
    public class Report : IDisposable
    {
        private readonly List<KeyValuePair<string, IEnumerable>> data = new List<KeyValuePair<string, IEnumerable>>();
        private readonly PrintSettings printSettings = new PrintSettings();
        private string fileName;

        public PrintSettings PrintSettings
        {
            get { return printSettings; }
        }

        public void RegisterData(IEnumerable data, string name)
        {
            this.data.Add(new KeyValuePair<string, IEnumerable>(name, data));
        }

        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Report template not found.", fileName);
            }
            this.fileName = fileName;
        }

        public void Print()
        {
            if (fileName == null)
            {
                throw new InvalidOperationException("No report template loaded.");
            }
            // FastReport's Print shows a print dialog while PrintSettings.ShowDialog is true and
            // then prints; this stub never reads ShowDialog, shows no dialog and prints nothing,
            // and it overwrites the text file on each call.
            StringBuilder text = new StringBuilder();
            text.AppendLine("Template = " + Path.GetFileName(fileName));
            text.AppendLine("Printer = " + printSettings.Printer);
            foreach (KeyValuePair<string, IEnumerable> source in data)
            {
                text.AppendLine("[" + source.Key + "]");
                foreach (object item in source.Value)
                {
                    WriteObject(text, item, "  ", 0);
                }
            }
            File.WriteAllText(fileName + ".txt", text.ToString(), Encoding.UTF8);
        }

        public void Dispose()
        {
            data.Clear();
        }

        private static bool IsSimple(object value)
        {
            return value == null || value is string || value is decimal || value is DateTime || value.GetType().IsPrimitive || value.GetType().IsEnum;
        }

        /// <summary>
        /// Public properties, then public fields that no property of the same name (any case) already shows;
        /// lists and nested objects are written indented below their name.
        /// </summary>
        private static void WriteObject(StringBuilder text, object item, string indent, int depth)
        {
            if (IsSimple(item) || depth > 4)
            {
                text.AppendLine(indent + item);
                return;
            }
            List<KeyValuePair<string, object>> members = new List<KeyValuePair<string, object>>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0 && seen.Add(property.Name))
                {
                    members.Add(new KeyValuePair<string, object>(property.Name, property.GetValue(item, null)));
                }
            }
            foreach (FieldInfo field in item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (seen.Add(field.Name))
                {
                    members.Add(new KeyValuePair<string, object>(field.Name, field.GetValue(item)));
                }
            }
            foreach (KeyValuePair<string, object> member in members)
            {
                if (IsSimple(member.Value))
                {
                    text.AppendLine(indent + member.Key + " = " + member.Value);
                }
                else if (member.Value is IEnumerable)
                {
                    text.AppendLine(indent + member.Key + ":");
                    foreach (object element in (IEnumerable)member.Value)
                    {
                        text.AppendLine(indent + "  -");
                        WriteObject(text, element, indent + "    ", depth + 1);
                    }
                }
                else
                {
                    text.AppendLine(indent + member.Key + ":");
                    WriteObject(text, member.Value, indent + "  ", depth + 1);
                }
            }
        }
    }

    public class PrintSettings
    {
        public bool ShowDialog = true;
        public string Printer = "";
    }
}
