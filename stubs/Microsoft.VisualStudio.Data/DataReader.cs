// Stand-in for Visual Studio's DDEX DataReader: the rows an enumerator hands to the host.
using System;

namespace Microsoft.VisualStudio.Data
{
  public abstract class DataReader : IDisposable
  {
    public abstract bool Read();

    public abstract int ItemCount { get; }

    public abstract string GetItemName(int index);

    public abstract object GetItem(int index);

    public abstract object GetItem(string itemName);

    public abstract void Close();

    public void Dispose()
    {
      Close();
    }
  }
}
