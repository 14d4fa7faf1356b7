// Stands in for the MySQL provider's MySqlParameterCollection; the wire work is MySqlConnector's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace Devart.Data.MySql
{
  /// <summary>
  /// The provider's collection also has AddWithValue, which this stub lacks, so callers here must
  /// add MySqlParameter objects themselves.
  /// </summary>
  public class MySqlParameterCollection : DbParameterCollection
  {
    private readonly List<MySqlParameter> items = new List<MySqlParameter>();

    public new MySqlParameter this[int index]
    {
      get { return items[index]; }
    }

    public override int Count { get { return items.Count; } }
    public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
    public override bool IsFixedSize { get { return false; } }
    public override bool IsReadOnly { get { return false; } }
    public override bool IsSynchronized { get { return false; } }

    public override int Add(object value)
    {
      items.Add((MySqlParameter)value);
      return items.Count - 1;
    }

    public override void AddRange(Array values)
    {
      foreach (object value in values)
        Add(value);
    }

    public override void Clear() { items.Clear(); }
    public override bool Contains(object value) { return items.Contains(value as MySqlParameter); }
    public override bool Contains(string value) { return IndexOf(value) >= 0; }
    public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
    public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    public override int IndexOf(object value) { return items.IndexOf(value as MySqlParameter); }
    public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
    public override void Insert(int index, object value) { items.Insert(index, (MySqlParameter)value); }
    public override void Remove(object value) { items.Remove(value as MySqlParameter); }
    public override void RemoveAt(int index) { items.RemoveAt(index); }
    public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
    protected override DbParameter GetParameter(int index) { return items[index]; }
    protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
    protected override void SetParameter(int index, DbParameter value) { items[index] = (MySqlParameter)value; }
    protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (MySqlParameter)value; }
  }
}
