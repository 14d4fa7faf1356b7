/*
 * Maps the three DDEX connection service types to this MySQL provider's support, UI control and
 * properties classes, and leaves every other type to the ADO.NET base factory.
 */
using System;
using Microsoft.VisualStudio.Data;
using Microsoft.VisualStudio.Data.AdoDotNet;

namespace Devart.Data.MySql.Vs.DDEX
{
  /// <summary>
  /// The provider's object factory, registered as a service by both packages.
  /// </summary>
  public class MySqlProviderObjectFactory : AdoDotNetProviderObjectFactory
  {
    public override object CreateObject(Type objType)
    {
      // Matching uses exact type equality, so a derived type passed in falls through to the base
      // factory.
      if (objType == typeof(DataConnectionSupport))
        return new MySqlConnectionSupport();
      if (objType == typeof(DataConnectionUIControl))
        return new MySqlConnectionUIControl();
      if (objType == typeof(DataConnectionProperties))
        return new MySqlConnectionProperties();
      return base.CreateObject(objType);
    }
  }
}
