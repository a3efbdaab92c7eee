/*
 * Exercises UserTableAdapter against the in-process TDS stub, which keeps one in-memory database
 * for the whole run. The static constructor starts the stub and waits for its port before any test
 * runs. Each test inserts rows under its own username so tests sharing that database don't see
 * each other's rows, and Find then asserts exactly one match. UpdateTel passes current values and
 * the row's values as originals, which is how the stale and null cases are set up.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Threading;
using WindowsApplication1;
using WindowsApplication1.Database1DataSetTableAdapters;
using Xunit;

public class UserTableAdapterTests
{
    private readonly UserTableAdapter adapter = new UserTableAdapter();

    static UserTableAdapterTests()
    {
        // Main never returns from its accept loop, so it runs on a background thread; the loop
        // below then tries to connect up to 100 times, 100 ms apart, and gives up silently after
        // about ten seconds.
        new Thread(() => SqlServer.Program.Main(new[] { "Database1.sql" })) { IsBackground = true }.Start();
        for (int i = 0; i < 100; i++)
        {
            try
            {
                new TcpClient("localhost", 1433).Dispose();
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    private DataRow Insert(string username, string tel = "0912")
    {
        Assert.Equal(1, adapter.Insert("Ali", "Ahmadi", username, "pass", tel, "ali@mail.ir", "modir", "Tehran"));
        return Find(adapter.GetData(), username);
    }

    private static DataRow Find(DataTable table, string username)
    {
        return Assert.Single(table.Select("username = '" + username + "'"));
    }

    private int UpdateTel(DataRow row, string tel)
    {
        // Only tel differs from the inserted values; its original is read with as, so a null tel
        // is passed as null. The Address original is not passed.
        return adapter.Update("Ali", "Ahmadi", (string)row["username"], "pass", tel, "ali@mail.ir", "modir", "Tehran", (int)row["id"], "Ali", "Ahmadi", (string)row["username"], "pass", row["tel"] as string, "ali@mail.ir", "modir", (int)row["id"]);
    }

    [Fact]
    public void FillClearsTheTableFirstUnlessTold()
    {
        Insert("fill");
        Database1DataSet dataSet = new Database1DataSet();
        dataSet.User.Rows.Add(null, "local");
        Assert.True(adapter.Fill(dataSet.User) > 0);
        Assert.Equal("Tehran", Find(dataSet.User, "fill")["Address"]);
        // The adapter cleared the local row before loading, because ClearBeforeFill is true by
        // default.
        Assert.Empty(dataSet.User.Select("name = 'local'"));

        dataSet.User.Rows.Add(null, "local");
        adapter.ClearBeforeFill = false;
        adapter.Fill(dataSet.User);
        Assert.Single(dataSet.User.Select("name = 'local'"));
    }

    [Fact]
    public void InsertAddsARowThatGetDataReturns()
    {
        DataRow row = Insert("insert");
        Assert.True((int)row["id"] > 0);
        Assert.Equal(new object[] { "Ali", "Ahmadi", "insert", "pass", "0912", "ali@mail.ir", "modir", "Tehran" }, row.ItemArray[1..]);
    }

    [Fact]
    public void UpdateOfADataSetSavesAddedChangedAndDeletedRows()
    {
        Insert("changed");
        Insert("deleted");
        Database1DataSet dataSet = new Database1DataSet();
        adapter.Fill(dataSet.User);
        Find(dataSet.User, "changed")["tel"] = "0935";
        Find(dataSet.User, "deleted").Delete();
        DataRow added = dataSet.User.Rows.Add(null, "Sara", "Karimi", "added");
        // Three rows: one modified, one deleted and one added.
        Assert.Equal(3, adapter.Update(dataSet));

        DataTable saved = adapter.GetData();
        Assert.Equal("0935", Find(saved, "changed")["tel"]);
        Assert.Empty(saved.Select("username = 'deleted'"));
        // The added row's temporary negative id was replaced by the stored one.
        Assert.True((int)added["id"] > 0);
        Assert.Equal(added["id"], Find(saved, "added")["id"]);
    }

    [Fact]
    public void UpdateByValuesChangesTheRow()
    {
        DataRow row = Insert("update");
        Assert.Equal(1, UpdateTel(row, "0935"));
        Assert.Equal("0935", Find(adapter.GetData(), "update")["tel"]);
    }

    [Fact]
    public void DeleteByValuesRemovesTheRow()
    {
        DataRow row = Insert("delete");
        Assert.Equal(1, adapter.Delete((int)row["id"], "Ali", "Ahmadi", "delete", "pass", "0912", "ali@mail.ir", "modir"));
        Assert.Empty(adapter.GetData().Select("username = 'delete'"));
    }

    [Fact]
    public void StaleOriginalValuesChangeNothing()
    {
        Insert("stale");
        Database1DataSet.UserDataTable table = adapter.GetData();
        DataRow row = Find(table, "stale");
        Assert.Equal(1, UpdateTel(row, "0935"));

        // row still holds tel 0912, so neither this update nor the delete below matches the stored
        // 0935.
        Assert.Equal(0, UpdateTel(row, "0936"));
        Assert.Equal(0, adapter.Delete((int)row["id"], "Ali", "Ahmadi", "stale", "pass", "0912", "ali@mail.ir", "modir"));
        row["email"] = "sara@mail.ir";
        // Saving the table uses the same stale original tel and matches no row, which the adapter
        // reports as a concurrency failure.
        Assert.Throws<DBConcurrencyException>(() => adapter.Update(table));
        Assert.Equal("0935", Find(adapter.GetData(), "stale")["tel"]);
    }

    [Fact]
    public void NullOriginalValuesMatchNullColumns()
    {
        DataRow row = Insert("null", null);
        Assert.Equal(1, UpdateTel(row, null));

        row = Find(adapter.GetData(), "null");
        row["email"] = null;
        Assert.Equal(1, adapter.Update(row));
        row.Delete();
        Assert.Equal(1, adapter.Update(new[] { row }));
        Assert.Empty(adapter.GetData().Select("username = 'null'"));
    }
}
