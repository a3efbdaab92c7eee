using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace WindowsApplication1.Database1DataSetTableAdapters
{
    [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DataObject(true)]
    [System.ComponentModel.Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class UserTableAdapter : System.ComponentModel.Component
    {
        private SqlDataAdapter _adapter;
        private SqlConnection _connection;
        private SqlCommand[] _commandCollection;
        private bool _clearBeforeFill;

        [System.Diagnostics.DebuggerNonUserCode]
        public UserTableAdapter()
        {
            ClearBeforeFill = true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private SqlDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    InitAdapter();
                }
                return _adapter;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        internal SqlConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    InitConnection();
                }
                return _connection;
            }
            set
            {
                _connection = value;
                if (Adapter.InsertCommand != null)
                {
                    Adapter.InsertCommand.Connection = value;
                }
                if (Adapter.DeleteCommand != null)
                {
                    Adapter.DeleteCommand.Connection = value;
                }
                if (Adapter.UpdateCommand != null)
                {
                    Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; i < CommandCollection.Length; i++)
                {
                    if (CommandCollection[i] != null)
                    {
                        CommandCollection[i].Connection = value;
                    }
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected SqlCommand[] CommandCollection
        {
            get
            {
                if (_commandCollection == null)
                {
                    InitCommandCollection();
                }
                return _commandCollection;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool ClearBeforeFill
        {
            get { return _clearBeforeFill; }
            set { _clearBeforeFill = value; }
        }

        private static SqlParameter CreateParameter(string name, SqlDbType type, int size, string column, DataRowVersion version, bool nullMapping)
        {
            return new SqlParameter(name, type, size, ParameterDirection.Input, 0, 0, column, version, nullMapping, null, "", "", "");
        }

        private static void AddCurrentParameters(SqlCommand command)
        {
            command.Parameters.Add(CreateParameter("@name", SqlDbType.NVarChar, 0, "name", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@famili", SqlDbType.NVarChar, 0, "famili", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@username", SqlDbType.NVarChar, 0, "username", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@password", SqlDbType.NVarChar, 0, "password", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@tel", SqlDbType.NVarChar, 0, "tel", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@email", SqlDbType.NVarChar, 0, "email", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@Masoliyat", SqlDbType.NVarChar, 0, "Masoliyat", DataRowVersion.Current, false));
            command.Parameters.Add(CreateParameter("@Address", SqlDbType.NText, 0, "Address", DataRowVersion.Current, false));
        }

        private static void AddOriginalParameters(SqlCommand command)
        {
            command.Parameters.Add(CreateParameter("@Original_id", SqlDbType.Int, 0, "id", DataRowVersion.Original, false));
            string[] columns = { "name", "famili", "username", "password", "tel", "email", "Masoliyat" };
            foreach (string column in columns)
            {
                command.Parameters.Add(CreateParameter("@IsNull_" + column, SqlDbType.Int, 0, column, DataRowVersion.Original, true));
                command.Parameters.Add(CreateParameter("@Original_" + column, SqlDbType.NVarChar, 0, column, DataRowVersion.Original, false));
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitAdapter()
        {
            _adapter = new SqlDataAdapter();
            DataTableMapping tableMapping = new DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "User";
            tableMapping.ColumnMappings.Add("id", "id");
            tableMapping.ColumnMappings.Add("name", "name");
            tableMapping.ColumnMappings.Add("famili", "famili");
            tableMapping.ColumnMappings.Add("username", "username");
            tableMapping.ColumnMappings.Add("password", "password");
            tableMapping.ColumnMappings.Add("tel", "tel");
            tableMapping.ColumnMappings.Add("email", "email");
            tableMapping.ColumnMappings.Add("Masoliyat", "Masoliyat");
            tableMapping.ColumnMappings.Add("Address", "Address");
            _adapter.TableMappings.Add(tableMapping);

            _adapter.DeleteCommand = new SqlCommand();
            _adapter.DeleteCommand.Connection = Connection;
            _adapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[User] WHERE (([id] = @Original_id) AND ((@IsNull_name = 1 AND [name] IS NULL) OR ([name] = @Original_name)) AND ((@IsNull_famili = 1 AND [famili] IS NULL) OR ([famili] = @Original_famili)) AND ((@IsNull_username = 1 AND [username] IS NULL) OR ([username] = @Original_username)) AND ((@IsNull_password = 1 AND [password] IS NULL) OR ([password] = @Original_password)) AND ((@IsNull_tel = 1 AND [tel] IS NULL) OR ([tel] = @Original_tel)) AND ((@IsNull_email = 1 AND [email] IS NULL) OR ([email] = @Original_email)) AND ((@IsNull_Masoliyat = 1 AND [Masoliyat] IS NULL) OR ([Masoliyat] = @Original_Masoliyat)))";
            _adapter.DeleteCommand.CommandType = CommandType.Text;
            AddOriginalParameters(_adapter.DeleteCommand);

            _adapter.InsertCommand = new SqlCommand();
            _adapter.InsertCommand.Connection = Connection;
            _adapter.InsertCommand.CommandText = "INSERT INTO [dbo].[User] ([name], [famili], [username], [password], [tel], [email], [Masoliyat], [Address]) VALUES (@name, @famili, @username, @password, @tel, @email, @Masoliyat, @Address);\r\nSELECT id, name, famili, username, password, tel, email, Masoliyat, Address FROM [User] WHERE (id = SCOPE_IDENTITY())";
            _adapter.InsertCommand.CommandType = CommandType.Text;
            AddCurrentParameters(_adapter.InsertCommand);

            _adapter.UpdateCommand = new SqlCommand();
            _adapter.UpdateCommand.Connection = Connection;
            _adapter.UpdateCommand.CommandText = "UPDATE [dbo].[User] SET [name] = @name, [famili] = @famili, [username] = @username, [password] = @password, [tel] = @tel, [email] = @email, [Masoliyat] = @Masoliyat, [Address] = @Address WHERE (([id] = @Original_id) AND ((@IsNull_name = 1 AND [name] IS NULL) OR ([name] = @Original_name)) AND ((@IsNull_famili = 1 AND [famili] IS NULL) OR ([famili] = @Original_famili)) AND ((@IsNull_username = 1 AND [username] IS NULL) OR ([username] = @Original_username)) AND ((@IsNull_password = 1 AND [password] IS NULL) OR ([password] = @Original_password)) AND ((@IsNull_tel = 1 AND [tel] IS NULL) OR ([tel] = @Original_tel)) AND ((@IsNull_email = 1 AND [email] IS NULL) OR ([email] = @Original_email)) AND ((@IsNull_Masoliyat = 1 AND [Masoliyat] IS NULL) OR ([Masoliyat] = @Original_Masoliyat)));\r\nSELECT id, name, famili, username, password, tel, email, Masoliyat, Address FROM [User] WHERE (id = @id)";
            _adapter.UpdateCommand.CommandType = CommandType.Text;
            AddCurrentParameters(_adapter.UpdateCommand);
            AddOriginalParameters(_adapter.UpdateCommand);
            _adapter.UpdateCommand.Parameters.Add(CreateParameter("@id", SqlDbType.Int, 4, "id", DataRowVersion.Current, false));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitConnection()
        {
            _connection = new SqlConnection();
            _connection.ConnectionString = WindowsApplication1.Properties.Settings.Default.Database1ConnectionString;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitCommandCollection()
        {
            _commandCollection = new SqlCommand[1];
            _commandCollection[0] = new SqlCommand();
            _commandCollection[0].Connection = Connection;
            _commandCollection[0].CommandText = "SELECT id, name, famili, username, password, tel, email, Masoliyat, Address FROM dbo.[User]";
            _commandCollection[0].CommandType = CommandType.Text;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Fill, true)]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        public virtual int Fill(Database1DataSet.UserDataTable dataTable)
        {
            Adapter.SelectCommand = CommandCollection[0];
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            return Adapter.Fill(dataTable);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        public virtual Database1DataSet.UserDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            Database1DataSet.UserDataTable dataTable = new Database1DataSet.UserDataTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }

        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual int Update(Database1DataSet.UserDataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual int Update(Database1DataSet dataSet)
        {
            return Adapter.Update(dataSet, "User");
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(DataRow dataRow)
        {
            return Adapter.Update(new DataRow[] { dataRow });
        }

        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }

        private static void SetValue(SqlCommand command, int index, string value)
        {
            command.Parameters[index].Value = value == null ? (object)DBNull.Value : value;
        }

        private static void SetOriginal(SqlCommand command, int index, string value)
        {
            if (value == null)
            {
                command.Parameters[index].Value = 1;
                command.Parameters[index + 1].Value = DBNull.Value;
            }
            else
            {
                command.Parameters[index].Value = 0;
                command.Parameters[index + 1].Value = value;
            }
        }

        private static int ExecuteCommand(SqlCommand command)
        {
            ConnectionState previousState = command.Connection.State;
            if ((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)
            {
                command.Connection.Open();
            }
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                if (previousState == ConnectionState.Closed)
                {
                    command.Connection.Close();
                }
            }
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.Diagnostics.DebuggerNonUserCode]
        public virtual int Delete(int Original_id, string Original_name, string Original_famili, string Original_username, string Original_password, string Original_tel, string Original_email, string Original_Masoliyat)
        {
            SqlCommand command = Adapter.DeleteCommand;
            command.Parameters[0].Value = Original_id;
            SetOriginal(command, 1, Original_name);
            SetOriginal(command, 3, Original_famili);
            SetOriginal(command, 5, Original_username);
            SetOriginal(command, 7, Original_password);
            SetOriginal(command, 9, Original_tel);
            SetOriginal(command, 11, Original_email);
            SetOriginal(command, 13, Original_Masoliyat);
            return ExecuteCommand(command);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, true)]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        public virtual int Insert(string name, string famili, string username, string password, string tel, string email, string Masoliyat, string Address)
        {
            SqlCommand command = Adapter.InsertCommand;
            SetValue(command, 0, name);
            SetValue(command, 1, famili);
            SetValue(command, 2, username);
            SetValue(command, 3, password);
            SetValue(command, 4, tel);
            SetValue(command, 5, email);
            SetValue(command, 6, Masoliyat);
            SetValue(command, 7, Address);
            return ExecuteCommand(command);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        public virtual int Update(string name, string famili, string username, string password, string tel, string email, string Masoliyat, string Address, int Original_id, string Original_name, string Original_famili, string Original_username, string Original_password, string Original_tel, string Original_email, string Original_Masoliyat, int id)
        {
            SqlCommand command = Adapter.UpdateCommand;
            SetValue(command, 0, name);
            SetValue(command, 1, famili);
            SetValue(command, 2, username);
            SetValue(command, 3, password);
            SetValue(command, 4, tel);
            SetValue(command, 5, email);
            SetValue(command, 6, Masoliyat);
            SetValue(command, 7, Address);
            command.Parameters[8].Value = Original_id;
            SetOriginal(command, 9, Original_name);
            SetOriginal(command, 11, Original_famili);
            SetOriginal(command, 13, Original_username);
            SetOriginal(command, 15, Original_password);
            SetOriginal(command, 17, Original_tel);
            SetOriginal(command, 19, Original_email);
            SetOriginal(command, 21, Original_Masoliyat);
            command.Parameters[23].Value = id;
            return ExecuteCommand(command);
        }
    }
}
