/*
 * Runs the User table adapter through each operation and prints each result. It inserts a user
 * from the eight arguments, fills and prints a typed data set, and saves an edited row and an
 * added row with Update(dataSet). It then updates and deletes that user by passing current and
 * original values, and prints GetData.
 */
using System;
using System.Data;
using WindowsApplication1;
using WindowsApplication1.Database1DataSetTableAdapters;

if (args.Length < 8)
{
    Console.WriteLine("usage: dotnet run --project example -- NAME FAMILI USERNAME PASSWORD TEL EMAIL MASOLIYAT ADDRESS");
    return;
}
UserTableAdapter adapter = new UserTableAdapter();
Console.WriteLine("Insert: " + adapter.Insert(args[0], args[1], args[2], args[3], args[4], args[5], args[6], args[7]));

Database1DataSet dataSet = new Database1DataSet();
Console.WriteLine("Fill: " + adapter.Fill(dataSet.User));
Print(dataSet.User);

DataRow user = null;
foreach (DataRow row in dataSet.User.Rows)
{
    // If several rows share the username, the last one is kept; if none does, user stays null and
    // the next line throws.
    if (Equals(row["username"], args[2]))
    {
        user = row;
    }
}
user["tel"] = "0" + args[4];
DataRow added = dataSet.User.Rows.Add(null, args[0], args[1], args[2] + "2", args[3], args[4], args[5], args[6], args[7]);
Console.WriteLine("Update(dataSet): " + adapter.Update(dataSet) + ", the added row's id: " + added["id"]);

int id = (int)user["id"];
string[] original = new string[8];
for (int i = 0; i < 8; i++)
{
    // Column 0 is id, so original[0..7] hold name through Address; because they are read after the
    // save, original[4] is the tel that was just stored.
    original[i] = user[i + 1] as string;
}
string email = "new." + original[5];
int UpdateEmail() => adapter.Update(original[0], original[1], original[2], original[3], original[4], email, original[6], original[7], id, original[0], original[1], original[2], original[3], original[4], original[5], original[6], id);
Console.WriteLine("Update by values: " + UpdateEmail());
Console.WriteLine("Update by values with the same, now stale, originals: " + UpdateEmail());
Console.WriteLine("Delete by values: " + adapter.Delete(id, original[0], original[1], original[2], original[3], original[4], email, original[6]));

Console.WriteLine("GetData:");
Print(adapter.GetData());

static void Print(DataTable table)
{
    foreach (DataRow row in table.Rows)
    {
        Console.WriteLine("  " + string.Join(", ", row.ItemArray));
    }
}
