/*
 * Declares a typed data set with one User table holding an int id key and eight string columns;
 * the User property finds the table by the name passed to its base constructor.
 */
using System.Data;

namespace WindowsApplication1
{
    public class Database1DataSet : DataSet
    {
        public Database1DataSet()
        {
            DataSetName = "Database1DataSet";
            Tables.Add(new UserDataTable());
        }

        public UserDataTable User
        {
            get { return (UserDataTable)Tables["User"]; }
        }

        public class UserDataTable : DataTable
        {
            public UserDataTable() : base("User")
            {
                DataColumn id = Columns.Add("id", typeof(int));
                id.AutoIncrement = true;
                // New rows get ids -1, -2 and so on, which stay apart from positive stored ids
                // until the rows are saved.
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                id.AllowDBNull = false;
                id.ReadOnly = true;
                id.Unique = true;
                foreach (string column in new[] { "name", "famili", "username", "password", "tel", "email", "Masoliyat", "Address" })
                {
                    Columns.Add(column, typeof(string));
                }
                PrimaryKey = new[] { id };
            }
        }
    }
}
