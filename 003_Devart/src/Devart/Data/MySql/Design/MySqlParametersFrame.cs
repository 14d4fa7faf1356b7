/*
 * Edits MySQL command parameters in a designer frame. It supplies the MySqlType values for the
 * type list, reads and writes each parameter's MySqlType by index on the edited MySqlCommand, and
 * enables the direction and size controls to match the chosen type. A web-mode flag, set before
 * the base web initializer runs, narrows the offered types and keeps direction editable.
 */
using System;
using System.Collections;
using Devart.Common.Design;
using System.Data;

namespace Devart.Data.MySql.Design
{
	internal class MySqlParametersFrame : ParametersFrame
	{
		private System.ComponentModel.IContainer components = null;
		public MySqlParametersFrame()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override Array GetDbTypeValues()
		{
			Array typeValues = Enum.GetValues(typeof(MySqlType));
			// In web mode Binary, Text, Blob, Set, Char, Guid, Geometry, Json and Enum are
			// removed, so VarChar stays but Char does not.
			if (isWebEnvironment)
			{
				ArrayList list = new ArrayList();
				foreach (MySqlType type in typeValues)
					switch (type) 
					{
						case MySqlType.Binary:
						case MySqlType.Text:
						case MySqlType.Blob:
						case MySqlType.Set:
							break;
						default:
							if (!(type == MySqlType.Char || type == MySqlType.Guid || type == MySqlType.Geometry || type == MySqlType.Json || type == MySqlType.Enum))
								list.Add(type);
							break; 
					};
				// Passing the element type yields a MySqlType[] rather than an object[].
				return list.ToArray(typeof(MySqlType));
			}
			else
				return typeValues;
		}

		protected override Enum GetDbType(int paramIndex)
		{
			// paramIndex indexes Parameters directly, so it must be within range.
			return ((MySqlCommand)(Command)).Parameters[paramIndex].MySqlType;
		}

		protected override void SetDbType(int paramIndex, Enum dbType)
		{
			((MySqlCommand)(Command)).Parameters[paramIndex].MySqlType = (MySqlType)dbType;
		}

		protected override void ParameterDbTypeChanged(Enum dbType)
		{
			// Every type change resets direction to Input, and direction stays editable only with
			// no command or a stored procedure.
			direction.SelectedIndex = direction.Items.IndexOf(ParameterDirection.Input);
			direction.Enabled = directionLabel.Enabled = (Command==null || Command.CommandType == CommandType.StoredProcedure);
			MySqlType mySqlType = (MySqlType)dbType;
			// Size can be set only for these types and is disabled for any other.
			sizeLabel.Enabled = (mySqlType == MySqlType.Enum || mySqlType == MySqlType.Binary || mySqlType == MySqlType.Char ||
				mySqlType == MySqlType.Text || mySqlType == MySqlType.VarChar || mySqlType == MySqlType.Set || mySqlType == MySqlType.Blob);
			sizeBox.Enabled = sizeLabel.Enabled;
			if (isWebEnvironment)
				direction.Enabled = directionLabel.Enabled = true;
		}

		#region Web Methods

		private bool isWebEnvironment = false;

		public override void InitializeForWebEnvironment()
		{
			isWebEnvironment = true;
			base.InitializeForWebEnvironment();

		}
		#endregion

		#region  Windows Form Designer generated code 
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion




	}
}
