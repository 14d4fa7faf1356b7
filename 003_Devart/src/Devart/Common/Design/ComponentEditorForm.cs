/*
 * Base dialog for editing a design-time component: it builds OK and Cancel buttons, lets
 * subclasses add content through virtual hooks, and tracks unsaved edits in a shared changed flag.
 * The constructor runs CreateForm and then CreateFrames, handle creation embeds frames and
 * restores saved placement, and Load runs Init and clears the flag. Committing, from OK or from
 * closing with edits pending, goes through PrepareChangeEvents and then AcceptChanges. Placement
 * is kept in the current user's registry under a key built from Caller plus the form name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Devart.Common.Design
{
  public class ComponentEditorForm : Form
  {
    protected new Button CancelButton, OkButton;
    static string strAskChangeCaption = "Confirm";
    static string strAskChangeMessage = "Apply changes to component?";

    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Set by subclasses or through Modified when edits exist; btOK_Click and the Closing handler
    /// use it to decide whether to commit or to ask.
    /// </summary>
    private bool changed = false;
    private IComponent component;
    /// <summary>
    /// Size captured right after placement is restored; Load puts it back if the form was resized
    /// in between.
    /// </summary>
    Size defaultsize = new Size();

    private void CreateForm()
    {
      this.CancelButton = new Button();
      this.OkButton = new Button();
      this.SuspendLayout();
      this.CancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      this.CancelButton.DialogResult = DialogResult.Cancel;
      this.CancelButton.FlatStyle = FlatStyle.System;
      this.CancelButton.Location = new System.Drawing.Point(416, 273);
      this.CancelButton.Name = "btCancel";
      this.CancelButton.TabIndex = 101;
      this.CancelButton.Text = "Cancel";
      this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      this.OkButton.FlatStyle = FlatStyle.System;
      this.OkButton.Location = new System.Drawing.Point(336, 273);
      this.OkButton.Name = "btOK";
      this.OkButton.TabIndex = 100;
      this.OkButton.Text = "OK";
      this.OkButton.Click += new System.EventHandler(this.btOK_Click);

      this.AcceptButton = OkButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      // Assigning the base property as well makes Escape press the Cancel button, because the
      // field declared above only hides Form.CancelButton.
      base.CancelButton = this.CancelButton;
      this.ClientSize = new System.Drawing.Size(504, 305);
      this.Controls.AddRange(new System.Windows.Forms.Control[] { this.CancelButton, this.OkButton });
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ComponentEditorForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Component Editor";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.ComponentEditorForm_Closing);
      this.Load += new System.EventHandler(this.ComponentEditorForm_Load);
      this.Closed += new System.EventHandler(this.ComponentEditorForm_Closed);
      this.ResumeLayout(false);
    }

    public ComponentEditorForm()
    {
      CreateForm();
      // CreateFrames is virtual and runs here, before the body of any derived constructor has
      // executed.
      CreateFrames();

      HandleCreated += new EventHandler(OnHandleCreated);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    // Virtual methods

    public virtual void InitializeForWebEnvironment()
    {
    }
    protected virtual void CreateFrames()
    {
    }
    protected virtual void EmbedFrames()
    {
    }

    // UI methods

    public virtual IComponent Component
    {
      get { return component; }
      set { component = value; }
    }

    public bool Modified
    {
      get { return changed; }
      set { changed = value; }
    }

    /// <summary>
    /// Example: with Text "Component Editor" and a component named "conn1", the caption becomes
    /// "Component Editor: conn1".
    /// </summary>
    protected virtual void Init()
    {
      if (component == null)
        return;

      string name = TypeDescriptor.GetComponentName(component);
      if (name != null)
      {
        Text += ": " + name;
      }
    }

    /// <summary>
    /// The default commit only clears the flag; an override that returns false keeps the dialog
    /// open, on the OK path and on the closing path alike.
    /// </summary>
    protected virtual bool AcceptChanges()
    {
      changed = false;
      return true;
    }

    /// <summary>
    /// Requires component to be non-null; an unsited component gives null, and PrepareChangeEvents
    /// then reports success.
    /// </summary>
    protected virtual IComponentChangeService GetComponentChangeService()
    {
      if (component.Site != null)
      {
        return ((IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService)));
      }

      return null;
    }

    /// <summary>
    /// Clearing and re-setting ActiveControl moves focus away and back, so the control runs its
    /// leave and enter events again.
    /// </summary>
    protected void ResetActiveControl()
    {
      Control active = ActiveControl;
      ActiveControl = null;
      ActiveControl = active;
    }

    private void btOK_Click(object sender, EventArgs e)
    {
      // Any exception from preparing or committing is shown in a message box, and DialogResult
      // stays unset, so the form stays open.
      try
      {
        if (changed)
        {
          if (PrepareChangeEvents())
          {
            if (AcceptChanges())
              DialogResult = DialogResult.OK;
          }
          else
          {
            // If the change service rejects the change, edits are dropped and the dialog closes as
            // cancelled; clearing the flag stops Closing from asking again.
            changed = false;
            DialogResult = DialogResult.Cancel;
          }
        }
        else
        {
          DialogResult = DialogResult.Cancel;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Object passed to DesignUtils.GetPlacementKey; overriding it changes the registry key used to
    /// save and restore placement.
    /// </summary>
    protected virtual object Caller
    {
      get { return this; }
    }

    bool PrepareChangeEvents()
    {
      IComponentChangeService chs = GetComponentChangeService();

      if (chs != null)
      {
        try
        {
          // Announces a pending change with no specific member; an exception here vetoes the
          // commit.
          chs.OnComponentChanging(component, null);
        }
        catch (Exception e)
        {
          MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      return true;
    }

    void OnHandleCreated(object sender, EventArgs e)
    {
      if (DesignMode)
        return;

      EmbedFrames();

      string key = null;
      // A failure while building the key is ignored, and without a key placement is not restored.
      try
      {
        key = DesignUtils.GetPlacementKey(Caller);
      }
      catch
      {
      }

      if (key != null)
        DesignUtils.RestorePlacement(Microsoft.Win32.Registry.CurrentUser, key + this.Name, this);

      defaultsize = this.Size;
    }

    void ComponentEditorForm_Load(object sender, EventArgs ev)
    {
      Init();
      // Cleared after Init, so a flag set while Init runs does not count as an edit.
      changed = false;

      if (!defaultsize.Equals(this.Size))
        this.Size = defaultsize;
    }

    void ComponentEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Control tmp = this.ActiveControl;

      // Moving focus off the active control first lets it run its leave and validation events,
      // which may set changed, before the flag is checked.
      try
      {
        if (tmp != OkButton)
          CancelButton.Focus();
        else
          OkButton.Focus();
      }
      catch
      {
      }

      if (changed)
      {
        // Button2 makes No the default answer. Yes commits (a commit that returns false keeps the
        // form open), No discards, and Cancel keeps the form open.
        DialogResult res = MessageBox.Show(
            this, strAskChangeMessage, strAskChangeCaption,
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2
            );

        if (res == DialogResult.Yes)
        {
          if (PrepareChangeEvents())
          {
            e.Cancel = !AcceptChanges();
            if (!e.Cancel)
              DialogResult = DialogResult.OK;
          }
          else
          {
            changed = false;
            e.Cancel = false;
          }
        }
        else if (res == DialogResult.No)
          e.Cancel = false;
        else
          e.Cancel = true;

        if (e.Cancel)
        {
          try
          {
            tmp.Focus();
          }
          catch
          {
          }
        }
      }
    }

    private void ComponentEditorForm_Closed(object sender, System.EventArgs e)
    {
      string key = null;
      try
      {
        key = DesignUtils.GetPlacementKey(Caller);
      }
      catch
      {
      }

      if (key != null)
        DesignUtils.SavePlacement(Microsoft.Win32.Registry.CurrentUser, key + this.Name, this);
    }
  }
}
