/*
 * Checks both answers to the connect dialog that DataConnection.Open(true) raises when the
 * password is missing, and that Open(false) throws a DbException instead; connections come from
 * DdexTests.Connect and settings from Db.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Devart.Common.Vs.DDEX;
using Microsoft.VisualStudio.Data;
using Xunit;

namespace Tests
{
  /// <summary>
  /// Opening with the prompt check on a connection string without the password: the connect
  /// dialog shows and the test answers it (Dialogs from ParametersTests).
  /// </summary>
  [Collection("Forms")]
  public class ConnectDialogTests
  {
    static bool Open(DataConnection connection, Func<ConnectForm, bool> answer)
    {
      ConnectForm form = null;
      // The first step waits until a ConnectForm is open and keeps it in form; the second hands it
      // to the test's answer, and Open's result is what the test asserts.
      Dialogs.Answer(() => (form = (ConnectForm)Dialogs.Open(f => f is ConnectForm)) != null, () => answer(form));
      return connection.Open(true);
    }

    static ConnectionState State(DataConnection connection)
    {
      // The state is read from the provider's own DbConnection.
      return ((DbConnection)connection.ConnectionSupport.ProviderObject).State;
    }

    [Fact]
    public void OkWithThePasswordOpens()
    {
      DataConnection connection = DdexTests.Connect(Db.ConnectionStringWithout("Password"));
      Assert.True(Open(connection, form =>
        {
          // Fills the password and clicks OK through the controls' names; the step reports success
          // itself.
          Dialogs.Find<TextBox>(form, "PasswordTextBox").Text = Db.Password;
          Dialogs.Find<Button>(form, "okButton").PerformClick();
          return true;
        }));
      Assert.Equal(ConnectionState.Open, State(connection));
    }

    [Fact]
    public void CancelLeavesItClosed()
    {
      DataConnection connection = DdexTests.Connect(Db.ConnectionStringWithout("Password"));
      Assert.False(Open(connection, form => Dialogs.Press(form, "Cancel")));
      Assert.NotEqual(ConnectionState.Open, State(connection));
    }

    [Fact]
    public void WithoutThePromptCheckTheErrorGoesToTheCaller()
    {
      DataConnection connection = DdexTests.Connect(Db.ConnectionStringWithout("Password"));
      Assert.ThrowsAny<DbException>(() => connection.Open(false));
    }
  }
}
