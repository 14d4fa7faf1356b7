/*
 * Adapts the shared parameter editor frame to MySQL. It supplies the MySqlType values offered for
 * a parameter, reads and writes the MySqlType of the command parameter at a given index, and
 * resets the direction and precision/scale controls whenever a type is picked. A single flag, set
 * by InitializeForWebEnvironment, turns on web mode, and only calls made after it see binary and
 * cursor types left out.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Devart.Data.MySql;
using Devart.Common.Design;

namespace Devart.Data.MySql.Design
{
	internal class MySqlParametersFrame : ParametersFrame
	{
		private System.ComponentModel.IContainer components;
		private bool isWebEnvironment = false;

		public MySqlParametersFrame()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// In web mode the nested switches together drop ByteArray, Blob, MediumBlob, LongBlob,
		/// TinyBlob, Binary, VarBinary, LongVarBinary and RefCursor, and keep every other value in
		/// enum order; otherwise the full enum array is returned unchanged.
		/// </summary>
		protected override Array GetDbTypeValues()
		{
			Array values = Enum.GetValues(typeof(MySqlType));
			if (isWebEnvironment)
			{
				ArrayList list = new ArrayList();

				foreach (MySqlType val in values)
				{
					switch (val)
					{
						case MySqlType.ByteArray:
							break;
						case MySqlType.Blob:
							break;
						default:
							switch (val)
							{
								case MySqlType.MediumBlob:
									break;
								case MySqlType.LongBlob:
									break;
								default:
									if (val != MySqlType.TinyBlob &&
										val != MySqlType.Binary &&
										val != MySqlType.VarBinary &&
										val != MySqlType.LongVarBinary &&
										val != MySqlType.RefCursor)
										list.Add(val);
									break;
							}
							break;
					}
				}

				// Passing the element type yields a MySqlType[] rather than object[], the same
				// kind of array Enum.GetValues returns.
				return list.ToArray(typeof(MySqlType));
			}
			else
				return values;
		}

		protected override Enum GetDbType(int index)
		{
			return ((MySqlCommand)Command).Parameters[index].MySqlType;
		}

		protected override void SetDbType(int index, Enum value)
		{
			((MySqlCommand)Command).Parameters[index].MySqlType = (MySqlType)value;
		}

		/// <summary>
		/// Every type change resets direction to Input. Direction is editable only with no command
		/// or a stored-procedure command, and web mode enables it regardless.
		/// </summary>
		protected override void ParameterDbTypeChanged(Enum value)
		{
			this.direction.SelectedIndex = this.direction.Items.IndexOf(ParameterDirection.Input);

			if (Command == null || Command.CommandType == CommandType.StoredProcedure)
				this.direction.Enabled = directionLabel.Enabled = true;
			else
				this.direction.Enabled = directionLabel.Enabled = false;

			MySqlType type = (MySqlType)value;
			// The precision and scale labels are enabled only for the numeric types that have them.
			precisionLabel.Enabled = type == MySqlType.Decimal || type == MySqlType.Float || type == MySqlType.Double;
			scaleLabel.Enabled = precisionLabel.Enabled;

			if (isWebEnvironment)
				this.direction.Enabled = this.directionLabel.Enabled = true;
		}

		#region Updating WinForms for WebForms

		public override void InitializeForWebEnvironment()
		{
			isWebEnvironment = true;
			base.InitializeForWebEnvironment();
		}
		#endregion
	}
}
