/*
 * Declares the MySQL provider's add-in helper; it adds nothing to AddinHelper.
 */
using Devart.Common.Addin;

namespace Devart.Data.MySql.Addin
{
  internal class MySqlAddinHelper : AddinHelper
  {
  }
}
