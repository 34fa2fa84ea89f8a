// Stand-in for Entity Framework 6 and its SQL Server database, which can't run here:
// rows live in memory, one list per entity type, for as long as the site runs.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace System.Data.Entity
{
    public class DbContext
    {
        /// <summary>
        /// The connection name is ignored here, whereas Entity Framework reads it from
        /// configuration; every property is simply filled with a new empty set.
        /// </summary>
        public DbContext(string nameOrConnectionString)
        {
            foreach (var p in GetType().GetProperties())
                p.SetValue(this, Activator.CreateInstance(p.PropertyType));
        }

        internal static object Id(object row) => row.GetType().GetProperty("ID").GetValue(row);

        public void SaveChanges()
        {
            var sets = GetType().GetProperties().ToDictionary(p => p.PropertyType.GetGenericArguments()[0], p => ((IEnumerable)p.GetValue(this)).Cast<object>());
            foreach (var owner in sets)
                foreach (var c in owner.Key.GetProperties().Where(c => c.PropertyType.IsGenericType && sets.ContainsKey(c.PropertyType.GetGenericArguments()[0])))
                {
                    var type = c.PropertyType.GetGenericArguments()[0];
                    var fk = type.GetProperty(c.GetCustomAttribute<ForeignKeyAttribute>()?.Name ?? owner.Key.Name + "ID");
                    var back = type.GetProperties().FirstOrDefault(b => b.PropertyType == typeof(ICollection<>).MakeGenericType(owner.Key));
                    foreach (var row in owner.Value)
                    {
                        dynamic items = c.GetValue(row);
                        var old = ((IEnumerable)items).Cast<object>().ToList();
                        items.Clear();
                        foreach (dynamic i in sets[type].Where(i => fk != null ? Id(row).Equals(fk.GetValue(i)) : old.Contains(i) || ((IEnumerable)back.GetValue(i)).Cast<object>().Contains(row)))
                            items.Add(i);
                    }
                }
        }
    }

    public class DbSet<T> : IEnumerable<T>
    {
        static readonly List<T> rows = new List<T>();
        static int last;

        public T Find(int id) => rows.FirstOrDefault(r => DbContext.Id(r).Equals(id));

        /// <summary>
        /// Unlike Entity Framework, which stores a row only on SaveChanges and lets the database
        /// set its key, this stub keeps it at once and numbers a zero ID itself.
        /// </summary>
        public T Add(T row)
        {
            if (DbContext.Id(row).Equals(0))
                typeof(T).GetProperty("ID").SetValue(row, last + 1);
            last = Math.Max(last, (int)DbContext.Id(row));
            rows.Add(row);
            return row;
        }

        public void Remove(T row)
        {
            rows.Remove(row);
        }

        public IEnumerator<T> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => rows.GetEnumerator();
    }
}
