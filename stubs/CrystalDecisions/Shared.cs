// Stand-in for the Crystal Reports renderer: the CrystalDecisions.Shared types the program calls
// (parameter fields and values, log-on information, paper size). Values are kept as set.
namespace CrystalDecisions.Shared
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>Paper size of the print options; the program casts it from a stored raw kind.</summary>
    public enum PaperSize
    {
        DefaultPaperSize = 0
    }

    /// <summary>A value of a parameter field.</summary>
    public abstract class ParameterValue
    {
    }

    /// <summary>A single value of a parameter field.</summary>
    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    /// <summary>The values a parameter field currently holds, in the order added.</summary>
    public class ParameterValues : IEnumerable
    {
        private readonly List<ParameterValue> values = new List<ParameterValue>();

        public int Count
        {
            get { return values.Count; }
        }

        public ParameterValue this[int index]
        {
            get { return values[index]; }
        }

        public void Add(ParameterValue value)
        {
            values.Add(value);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }

    /// <summary>A named parameter of a report with its current values.</summary>
    public class ParameterField
    {
        private ParameterValues currentValues = new ParameterValues();

        public ParameterField(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ParameterValues CurrentValues
        {
            get { return currentValues; }
            set { currentValues = value; }
        }
    }

    /// <summary>
    /// The parameters of a report. The layouts are not read, so a parameter is created, empty,
    /// the first time its name is asked for; later look-ups of that name give the same field.
    /// </summary>
    public class ParameterFields : IEnumerable
    {
        private readonly List<ParameterField> fields = new List<ParameterField>();

        public ParameterField this[string name]
        {
            get
            {
                foreach (ParameterField field in fields)
                {
                    if (field.Name == name)
                    {
                        return field;
                    }
                }
                ParameterField created = new ParameterField(name);
                fields.Add(created);
                return created;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    /// <summary>Connection settings of a report table.</summary>
    public class ConnectionInfo
    {
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string ServerName { get; set; }
    }

    /// <summary>Log-on information of a report table.</summary>
    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }
}
