/*
 * Every member throws NotImplementedException with the same DDEX provider message, so any call to
 * the method or read of either property fails at runtime.
 */
using System;

namespace Devart.Data.MySql
{
  internal class MySqlMetadataStub
  {
    public static string GetMetadataValue(string name)
    {
      throw new NotImplementedException("Not implemented for DDEX provider.");
    }

    public static string ProviderDisplayName
    {
      get
      {
        throw new NotImplementedException("Not implemented for DDEX provider.");
      }
    }

    public static string DefaultSchema
    {
      get
      {
        throw new NotImplementedException("Not implemented for DDEX provider.");
      }
    }
  }
}
