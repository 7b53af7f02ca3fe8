/*
 * Opens a Jet 4.0 OLE DB connection to the database file at ConstVariable.GetDatabasePath();
 * callers get it open and must close it.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using VelvoNix.Common;
namespace VelvoNix
{
    public class WidgetDBConnection
    {
        public static OleDbConnection CreateDBConnection()
        {
            OleDbConnection aConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ BranoRo.ConstVariable.GetDatabasePath());
            aConnection.Open();
            return aConnection;
        }
    }
}
