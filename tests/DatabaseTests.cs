/*
 * Checks the start-up upgrade of an older phone book database. The test drops the ContactRank
 * table and sets the stored version back to 1.0.0.3. It then starts the program as its own process
 * and waits up to 30 seconds for the version to read 1.0.0.4. Finally it stops the process and
 * expects ContactRank to exist again with no rows. Query and Execute each open and close their own
 * connection.
 */
extern alias GarsaTo;
using GarsaTo::System.Data.OleDb;
using VelvoNix;
using Xunit;

namespace GarsaTo.Tests
{
    public class DatabaseTests : System.IDisposable
    {
        private readonly WorkFolder m_work = new WorkFolder();

        public void Dispose()
        {
            m_work.Dispose();
        }

        private static object Query(string sql)
        {
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            using (OleDbDataReader reader = cmd.ExecuteReader())
            {
                // Only the first column of the first row is returned, or null when the query
                // yields no rows.
                return reader.Read() ? reader[0] : null;
            }
        }

        private static void Execute(string sql, params object[] values)
        {
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            {
                foreach (object value in values)
                {
                    // Every parameter gets the same name because OLE DB binds parameters by
                    // position, so the values must come in the order of the placeholders.
                    cmd.Parameters.Add(new OleDbParameter("@p", value));
                }
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void OlderPhoneBookIsUpgradedWhenTheProgramStarts()
        {
            Execute("drop table ContactRank");
            Execute("update VersionInfo set Version=@p1", "1.0.0.3");

            System.Diagnostics.Process program = ProgramRun.Start();
            try
            {
                Wait.For(() => (string)Query("select Version from VersionInfo") == "1.0.0.4", "the upgrade", 30000);
            }
            finally
            {
                // In finally so the program's process is stopped even when the wait times out.
                ProgramRun.Stop(program);
            }
            Assert.Equal(0, Query("select count(*) from ContactRank"));
        }
    }
}
