extern alias GarsaTo;
using System.Data;
using System.Linq;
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
                    cmd.Parameters.Add(new OleDbParameter("@p", value));
                }
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ContactIsAddedReadUpdatedAndDeleted()
        {
            Assert.True(MDBController.AddBookData("Adam Green", "5551234", null, "5559876", null, "1"));

            DataRow row = MDBController.GetBookData().Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "Adam Green", "5551234", "", "5559876", "", "1" }, row.ItemArray.Skip(1).ToArray());
            string id = row[0].ToString();
            Assert.Equal(int.Parse(id), MDBController.GetMaxContactId());
            // Jet compares text without case.
            Assert.Equal(id, MDBController.GetPhoneContactByNames(new[] { "Eve", "adam green" }).Rows[0]["ID"]);
            Assert.Equal(new[] { "Adam Green" }, MDBController.GetContactList());

            Assert.True(MDBController.UpdateBookData("Adam Grey", "5550000", "5551111", "", "", id));
            Assert.Equal(new object[] { id, "Adam Grey", "5550000", "5551111", "", "", "1" }, MDBController.GetBookData().Rows[0].ItemArray);

            Assert.True(MDBController.DeleteBookData(id));
            Assert.Empty(MDBController.GetBookData().Rows);
            Assert.Equal(-1, MDBController.GetMaxContactId());
        }

        [Fact]
        public void RankOfTheNewestContactOfANameIsRead()
        {
            MDBController.AddBookData("Adam Green", "5551234", "", "", "", "1");
            MDBController.AddBookData("Adam Green", "5554321", "", "", "", "1");
            Assert.Equal(0, MDBController.GetCallRank("Adam Green"));

            // "top" inside a sub-select picks the newest of the two.
            Execute("insert into ContactRank(ContactId,Rank) select top 1 ID,1 from Contact where ContactName=@p1 order by ID desc", "Adam Green");
            Execute("update ContactRank set Rank=Rank+1 where ContactId = (select top 1 ID from Contact where ContactName=@p1 order by ID desc)", "Adam Green");

            Assert.Equal(2, MDBController.GetCallRank("Adam Green"));
            Assert.Equal(MDBController.GetMaxContactId().ToString(),
                MDBController.GetBookData().Rows.Cast<DataRow>().First(r => (string)r[2] == "5554321")[0]);
        }
    
        [Fact]
        public void OlderPhoneBookIsUpgradedWhenTheProgramStarts()
        {
            Execute("drop table ContactRank");
            Execute("update VersionInfo set Version='1.0.0.3'");

            System.Diagnostics.Process program = ProgramRun.Start();
            try
            {
                Wait.For(() => (string)Query("select Version from VersionInfo") == "1.0.0.4", "the upgrade", 30000);
            }
            finally
            {
                ProgramRun.Stop(program);
            }
            Assert.Equal(0, Query("select count(*) from ContactRank"));
        }
    }
}
