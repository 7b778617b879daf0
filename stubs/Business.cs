// Stand-in for enova365 (Soneta.Business): the session with its rows, the contexts and the row conditions.
using System;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business.App;
using Soneta.Business.Db;

namespace Soneta.Business
{
    public interface ISessionable
    {
        Session Session { get; }
    }

    public class Session(Login login) : ISessionable
    {
        int ostatnieID;

        public Login Login => login;
        Session ISessionable.Session => this;
        public List<Row> Rows { get; } = new List<Row>();
        // The features of the configuration root.
        public Dictionary<string, string> Features { get; } = new Dictionary<string, string>();
        public GlobalModule Global => new GlobalModule(this);

        public T Add<T>(T row) where T : Row
        {
            row.ID = ++ostatnieID;
            row.Session = this;
            Rows.Add(row);
            return row;
        }
    }

    public class Context(Session session)
    {
        public Session Session => session;
    }

    public class ContextBase(Context context)
    {
        public Session Session => context.Session;
        // The host refreshes the form when its parameters say they changed.
        public event EventHandler Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ContextAttribute : Attribute { }

    public class PriorityAttribute : Attribute
    {
        public PriorityAttribute(int priority) { }
    }

    public class RequiredAttribute : Attribute { }

    public interface IRow
    {
        int ID { get; }
    }

    public abstract class Row : IRow
    {
        public int ID { get; internal set; }
        public Session Session { get; internal set; }
        public override string ToString() => $"{GetType().Name} {ID}";
    }

    public interface IWebUser
    {
        IRow Host { get; }
        Type HostType { get; }
    }

    public abstract class RowCondition
    {
        public abstract bool IsTrue(Row row);
        public static RowCondition operator &(RowCondition a, RowCondition b) => new Oba(a, b);

        class Oba(RowCondition a, RowCondition b) : RowCondition
        {
            public override bool IsTrue(Row row) => a.IsTrue(row) && b.IsTrue(row);
        }
    }

    public static class FieldCondition
    {
        // The row's value at a path such as "Okres.From" equals the value.
        public class Equal(string path, object value) : RowCondition
        {
            public override bool IsTrue(Row row) =>
                Equals(path.Split('.').Aggregate((object)row, (o, name) => o?.GetType().GetProperty(name)?.GetValue(o)), value);
        }
    }
}
