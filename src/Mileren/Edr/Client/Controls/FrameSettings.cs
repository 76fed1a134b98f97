/*
 * Shows application settings from a key/value DataTable in a grid, lets the user edit them, and
 * writes the edited values back into the same table. Setting DataSource rebuilds the grid rows
 * from the table through SourceToProperties; reading DataSource, or pressing OK in AreYouReady
 * after CheckSetting passes, copies the grid values back through PropertiesToSource. The private
 * field source is shared by these paths, so DataSource must have been set to a non-null table
 * before it is read or OK is handled. Two grid handlers mask the proxy password while it is shown
 * and while it is edited.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Messages;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
	public partial class FrameSettings : FrameBase
	{
		/// <summary>
		/// Table that was last assigned; it stays null until a non-null DataSource is set, and
		/// PropertiesToSource writes into this same object.
		/// </summary>
		private DataTable source = null;
		public FrameSettings()
			: this(null)
		{
		}
		public FrameSettings(DataTable data)
		{
			InitializeComponent();
			// A null table from the parameterless constructor leaves the grid empty, because the
			// setter ignores null.
			this.DataSource = data;
		}
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [Browsable(false)]
	    public DataTable DataSource
		{
			set
			{
				// Null is ignored, so the previous table and grid rows stay in place.
				if (value == null)
				{
					return;
				}
				source = value;
				// Handlers are removed while the rows are rebuilt, so formatting and editing
				// events do not run on half-built rows. Removing them before adding them again
				// also keeps one subscription each when DataSource is set many times.
				dataGridViewEx.CellFormatting -= new DataGridViewCellFormattingEventHandler(dataGridViewEx_CellFormatting);
				dataGridViewEx.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridViewEx_EditingControlShowing);
                SourceToProperties();
				dataGridViewEx.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridViewEx_CellFormatting);
				dataGridViewEx.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridViewEx_EditingControlShowing);
			}
			get
			{ 
				// Each read first copies the current grid values into the table, so the caller
				// gets the edited values.
				return this.PropertiesToSource();
			}
		}
		/// <summary>
		/// Copies grid values into the matching table rows by key and returns the same table. Every
		/// grid row is compared with every table row. Any missing key or value columns are added
		/// first.
		/// </summary>
		DataTable PropertiesToSource()
		{
            if (!source.Columns.Contains("key"))
            {
                source.Columns.Add("key");
            }
            if (!source.Columns.Contains("value"))
            {
                source.Columns.Add("value");
            }
            foreach (DataGridViewRow row in dataGridViewEx.Rows)
            {
                foreach (DataRow dr in source.Rows)
                {
                    // The key from the table is compared with the key in the hidden grid column
                    // using ==, which on two object values compares references.
                    if (dr["key"] != null && dr["key"] == row.Cells[this.columnName.Name].Value)
                    {
                        dr["value"] = row.Cells[this.columnValue.Name].Value;
                    }
                }
            }
			return source;
		}
		/// <summary>
		/// Rebuilds every grid row from source. Each row gets three cells: hidden key, display name
		/// and value, in the order of the grid columns.
		/// </summary>
		private void SourceToProperties()
		{
			this.dataGridViewEx.Rows.Clear();
			// The name column is added when it is missing, so known keys can store their display
			// names in the table.
			if (!source.Columns.Contains("name"))
			{
				source.Columns.Add("name");
			}
			foreach (DataRow dr in source.Rows)
			{
				DataGridViewRow row = new DataGridViewRow();

				DataGridViewTextBoxCell cellColumnName = new DataGridViewTextBoxCell();
                cellColumnName.Value = dr["key"];
				row.Cells.Add(cellColumnName);

				DataGridViewTextBoxCell cellDisplayName = new DataGridViewTextBoxCell();
				DataGridViewCell cellValue = new DataGridViewTextBoxCell();

                // Known keys get a display name here. Other keys keep any name the table already
                // holds.
                switch ((string)dr["key"])
                {
                    case "EdrRkService":
                        dr["name"] = "Адреса веб-служби";
                        break;
                    case "ProxyServer":
                        dr["name"] = "Адреса  проксі-сервера";
                        break;
                    case "ProxyServerPort":
                        dr["name"] = "Порт проксі-сервера";
                        break;
                    case "ProxyUserName":
                        dr["name"] = "Ім'я користувача проксі-сервера";
                        break;
                    case "ServerCertPath":
                        dr["name"] = "Шлях до сертифікату сервера";
                        // The server certificate path gets a certificate cell in place of a text
                        // cell. Its NeedUpdateURL event reads the update link that is currently
                        // typed in the grid.
                        cellValue = new DataGridViewCertificateCell();
                        (cellValue as DataGridViewCertificateCell).NeedUpdateURL += new EditCertificate.NeedUpdateURLEventHandler(FrameSettings_NeedUpdateURL);
                        break;
                    case "CertUpdateURL":
                        dr["name"] = "Посилання на актуальний сертифікат сервера";
                        break;
                    case "ProxyUserPassword":
                        dr["name"] = "Пароль користувача проксі-сервера";
                        try
                        {
                            // The stored password is decrypted for display. If decryption fails,
                            // the value becomes empty instead of showing an unreadable string.
                            dr["value"] = CryptoTools.CryptoHelper.Instance.DecryptString(dr["value"].ToString());
                        }
                        catch
                        {
                            dr["value"] = string.Empty;
                        }
					break;
                }
                            

				cellDisplayName.Value = dr["name"];
				row.Cells.Add(cellDisplayName);

				cellValue.Value = dr["value"];
				row.Cells.Add(cellValue);

				// A missing name is DBNull, and its ToString is empty, so rows for unknown keys
				// without a stored name are not added to the grid.
				if (!string.IsNullOrEmpty(cellDisplayName.Value.ToString()))
				{
					this.dataGridViewEx.Rows.Add(row);
				}
			}
		}

        /// <summary>
        /// Обновление URL сертификата
        /// </summary>
        /// <returns>URL сертификата</returns>
        private string FrameSettings_NeedUpdateURL()
        {
            // Returns the CertUpdateURL value as it stands in the grid, including edits not yet
            // saved. If no such row is shown, it returns an empty string.
            foreach (DataGridViewRow row in this.dataGridViewEx.Rows)
            {
                if (((string)row.Cells[columnName.Name].Value) == "CertUpdateURL")
                {
                    return row.Cells[columnValue.Name].Value.ToString();
                }
            }
            return String.Empty;
        }
		private void dataGridViewEx_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only data rows with a key are handled, and only cells in the value column, so header
			// rows and other columns keep their default formatting.
			if (e.RowIndex >= 0
				&& dataGridViewEx.Rows[e.RowIndex].Cells[columnName.Name].Value != null)
			{
				if (e.ColumnIndex != dataGridViewEx.Columns[this.columnValue.Name].Index)
				{
					return;
				}
				switch (string.CompareOrdinal(dataGridViewEx.Rows[e.RowIndex].Cells[columnName.Name].Value.ToString(), "ProxyUserPassword"))
				{
					case 0:
						// The password is shown as one asterisk per character, so "secret" is
						// displayed as "******". The stored value does not change.
						e.Value = new string('*', e.Value.ToString().Length);
						break;
					default:
						// Other values are trimmed only for display. CheckSetting trims the stored
						// values.
						e.Value = e.Value.ToString().Trim();
						break;
				}
			}
		}
		private void dataGridViewEx_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// The grid reuses its TextBox editing control between cells. PasswordChar must
			// therefore be set on every show: it is '*' only for the password value cell and is
			// reset to '\0' everywhere else, or other cells would be masked too.
			TextBox textCell = e.Control as TextBox;
			if (textCell != null)
			{
                if (this.dataGridViewEx.Rows.Count > 0 
					&& dataGridViewEx.CurrentRow.Cells[columnName.Name].Value != null 
					&& string.CompareOrdinal(dataGridViewEx.CurrentRow.Cells[columnName.Name].Value.ToString(), "ProxyUserPassword") == 0
					&& dataGridViewEx.CurrentCell.ColumnIndex == dataGridViewEx.Columns[this.columnValue.Name].Index)
				{
					textCell.PasswordChar = '*';
				}
				else
				{
					textCell.PasswordChar = '\0';
				}
			}
		}

		public override bool AreYouReady(DialogResult dr)
		{
			switch (dr)
			{
				case DialogResult.OK:
					// OK closes only when validation passes. The edits are then copied into the
					// table.
					bool isAllOk = this.CheckSetting();
					if (isAllOk)
					{
						this.PropertiesToSource();
					}
					return isAllOk;
				// Ignore restores the defaults, reloads the grid from them and returns false, so
				// the dialog stays open and shows the defaults.
				case DialogResult.Ignore:
					// устанавливаем значения по умолчанию
					AppConfig.Instance.SetDefaults();
					//загружаем настройки
					this.DataSource = AppConfig.Instance.AppSettings;
					return false;
			}
			return base.AreYouReady(dr);
		}

		/// <summary>
		/// Trims the stored value of a row. Calling ToString on a null value would throw.
		/// </summary>
		private void TrimValue(DataGridViewRow row)
		{
			row.Cells[this.columnValue.Name].Value = row.Cells[this.columnValue.Name].Value.ToString().Trim();
		}

		/// <summary>
		/// Имеет ли смысл сохранять настройки
		/// </summary>
		bool CheckSetting()
		{
			// Checks each row by key and collects every problem, so they are all shown together in
			// one warning form. Returns true only when no error was added.
			IDataClassCollection IErrors = DCFactory.CreateDataClassCollection();
            foreach (DataGridViewRow row in dataGridViewEx.Rows)
            {
				// Every value except the password is trimmed before it is checked. Spaces inside
				// the password are kept.
				if ((string)row.Cells[columnName.Name].Value != "ProxyUserPassword")
				{
					TrimValue(row);
				}

				switch ((string)row.Cells[columnName.Name].Value)
                {
					case "EdrRkService":
						ERROR error1 = (ERROR)DataClassFactory.CreateError();
						error1.Err_code = -20001;
						// The web service address is required and must match an ftp or http(s) URL
						// pattern.
						if (string.IsNullOrEmpty(row.Cells[columnValue.Name].Value.ToString()))
						{
							error1.Err_message = MessageConsts.ServiceNameEmpty;
							IErrors.Add(error1);
						}
						else
						{
							if (!CommonUtils.CheckString(row.Cells[this.columnValue.Name].Value.ToString(), "^((f|ht)tp(s?)\\://[A-Za-z0-9_-]+\\.?)+([a-z]{2,5})?(\\:[0-9]{1,5})?([/A-Za-z0-9_-]\\.?)*"))
							{
								error1.Err_message = MessageConsts.ServiceNameWrong;
								IErrors.Add(error1);
							}
						}
						break;
					case "CertUpdateURL":
						// The certificate link is optional, but when present it must be an ftp or
						// http(s) URL that ends in .cer.
						if (!string.IsNullOrEmpty(row.Cells[columnValue.Name].Value.ToString())
							&& !CommonUtils.CheckString(row.Cells[this.columnValue.Name].Value.ToString(), "^((f|ht)tp(s?)\\://[A-Za-z0-9_-]+\\.?)+(\\.[a-z]{2,5})?(\\:[0-9]{1,5})?([/A-Za-z0-9_-]\\.?)*\\.cer$"))
						{
							ERROR error2 = (ERROR)DataClassFactory.CreateError();
							error2.Err_code = -20001;
							error2.Err_message = MessageConsts.CertUpdateLinkWrong;
							IErrors.Add(error2);
						}
						break;
					case "ProxyServer":
						if (!string.IsNullOrEmpty(row.Cells[columnValue.Name].Value.ToString())
							&& !CommonUtils.CheckString(row.Cells[this.columnValue.Name].Value.ToString(), "^((f|ht)tp(s?)\\://)?([A-Za-z0-9_-]+\\.?)+(\\.[a-z]{2,5})?(\\:[0-9]{1,5})?$"))
						{
							ERROR error4 = (ERROR)DataClassFactory.CreateError();
							error4.Err_code = -20001;
							error4.Err_message = MessageConsts.ProxyServerWrong;
							IErrors.Add(error4);
						}
						break;
					case "ServerCertPath":
						ERROR error5 = (ERROR)DataClassFactory.CreateError();
						error5.Err_code = -20001;
						if (string.IsNullOrEmpty(row.Cells[columnValue.Name].Value.ToString()))
						{
							error5.Err_message = MessageConsts.ServerCertPathWrong;
							IErrors.Add(error5);
						}
						else
						{
							// The server certificate path is required and must name a file that
							// exists on this machine.
							if (!File.Exists(row.Cells[columnValue.Name].Value.ToString()))
							{
								error5.Err_message = MessageConsts.ServerCertPathNoFile;
								IErrors.Add(error5);
							}
						}
						break;
                    case "ProxyServerPort":

                        // The port is optional, and only its digits are checked: "8080" passes and
                        // "80a" fails.
                        if (!string.IsNullOrEmpty(row.Cells[columnValue.Name].Value.ToString()) && 
							!CommonUtils.CheckString(row.Cells[columnValue.Name].Value.ToString(), "^[0123456789]{0,5}$"))
						{
							ERROR error7 = (ERROR)DataClassFactory.CreateError();
							error7.Err_code = -20001;
							error7.Err_message = MessageConsts.ProxyPortWrong;
							IErrors.Add(error7);
						}
						break;
				}
            }

			if (IErrors.Count > 0)
			{
				WarningForm.ShowWarnings(this.FindForm(), IErrors);
				return false;
			}
			return true;
		}
	}
}
