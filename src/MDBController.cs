/*
 * Reads and writes an Access contact store through the Jet OLE DB provider, opening a fresh
 * connection from MdbPath for each call and disposing it before returning. Reads return DataTables
 * whose values are all converted to strings, or else a name list, a rank or an id; writes return
 * true when no exception was raised. Each method that opens a connection catches its own
 * exceptions, so failures show up only as an empty or partial table, an empty list, zero, -1 or
 * false. MdbPath must be set before any call; DeleteAllOutlookData builds on GetBookData and
 * DeleteBookData.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using log4net;

namespace VelvoNix
{
    static class MDBController
    {
        /// <summary>
        /// Empty until MdbPath is set; while it is empty, opening a connection fails and each
        /// method returns its failure value.
        /// </summary>
        private static string mdbPath = string.Empty;

        /// <summary>
        /// Used by the other queries; GetCallRank and GetMaxContactId name the Contact table
        /// directly, so changing this alone would not move them.
        /// </summary>
        private static string tableName = "Contact";

        public static string MdbPath
        {
            get
            {
                return mdbPath;
            }
            set
            {
                mdbPath = value;
            }
        }

        /// <summary>
        /// Delete one book data
        /// </summary>
        /// <param name="contactID">primary key of contact list</param>
        /// <returns>true:success, false:failure</returns>
        public static bool DeleteBookData(string contactID)
        {
            // Deletes every row whose ID equals contactID and reports true even when no row
            // matched, because the affected-row count is not checked.
            return ExecuteMDBCommond(string.Format("Delete from {0} where  ID =@p1", tableName), new OleDbParameter("@p1", contactID));
        }

        /// <summary>
        /// get all book data from access database
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetBookData()
        {
            DataTable dt = new DataTable();
            try
            {
                DataRow row = null;
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        // Sorted by name, and by descending ID among equal names.
                        command.CommandText = "select * from " + tableName + " order by ContactName asc, ID desc";

                        using (OleDbDataReader reader = command.ExecuteReader())
                        {
                            int columnCount = reader.FieldCount;
                            for (int col = 0; col < columnCount; col++)
                            {
                                // Columns are created untyped from the reader's names, so the
                                // table holds string values only.
                                dt.Columns.Add(new DataColumn(reader.GetName(col)));
                            }

                            while (reader.Read())
                            {
                                row = dt.NewRow();
                                for (int col = 0; col < columnCount; col++)
                                {
                                    string columnName = reader.GetName(col);
                                    // ToString turns DBNull into an empty string, so missing
                                    // values read back as empty text.
                                    row[columnName] = reader[columnName].ToString();
                                }
                                dt.Rows.Add(row);
                            }
                        }
                    }
                }
                return dt;
            }
            catch
            {
                // Returns whatever was filled before the failure: no columns if the connection
                // failed, or columns with only some rows if reading broke off.
                return dt;
            }

        }

        /// <summary>
        /// get contact by names
        /// </summary>
        /// <param name="names">name list</param>
        /// <returns>DataTable</returns>
        public static DataTable GetPhoneContactByNames(string[] names)
        {
            DataTable dt = new DataTable();
            try
            {
                DataRow dr = null;
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        // The always-false 1=2 seeds the WHERE clause so each name can be appended
                        // with OR. For names {"A","B"} the text ends "where 1=2 or ContactName=@p0
                        // or ContactName=@p1". An empty array matches no row but still yields the
                        // columns.
                        command.CommandText = "select * from " + tableName + " where 1=2";
                        for (int i = 0; i < names.Length; i++)
                        {
                            command.CommandText += " or ContactName=@p" + i;
                            OleDbParameter p = new OleDbParameter("@p" + i, names[i]);
                            // OLE DB binds parameters by position, so they are added in the same
                            // order as their placeholders appear.
                            command.Parameters.Add(p);
                        }

                        using (OleDbDataReader dataReader = command.ExecuteReader())
                        {

                            int fieldCount = dataReader.FieldCount;
                            for (int i = 0; i < fieldCount; i++)
                            {
                                DataColumn colum = new DataColumn(dataReader.GetName(i));
                                dt.Columns.Add(colum);
                            }

                            while (dataReader.Read())
                            {
                                dr = dt.NewRow();
                                for (int i = 0; i < fieldCount; i++)
                                {
                                    dr[dataReader.GetName(i)] = dataReader[dataReader.GetName(i)].ToString();
                                }
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }

                return dt;
            }
            catch
            {
                // A null names array throws inside the try and lands here, giving an empty table.
                return dt;
            }

        }
        /// <summary>
        /// Get all contact names
        /// </summary>
        /// <returns></returns>
        public static List<string> GetContactList()
        {
            List<string> contactList = new List<string>();
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        // Names are listed by descending ID; duplicates are kept, and errors leave
                        // the list empty or partly filled.
                        command.CommandText = "select ContactName from " + tableName + " order by ID desc";

                        using (OleDbDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                contactList.Add(dataReader[0].ToString());
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return contactList;
        }

        public static int GetCallRank(string contactName)
        {
            int Rank = 0;
            DataTable dt = new DataTable();
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        // Joins ContactRank to Contact on the contact id and reads only the first
                        // row returned, so when several rows match, that first row's rank wins.
                        command.CommandText = "select Rank from ContactRank inner join Contact on ContactRank.ContactId = Contact.Id where Contact.ContactName = @p1 order by ID desc";
                        OleDbParameter paramter = new OleDbParameter("@p1", contactName);
                        command.Parameters.Add(paramter);
                        using (OleDbDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // TryParse leaves Rank at 0 for a null or non-numeric value; no
                                // row or any error also gives 0.
                                int.TryParse(dataReader[0].ToString(), out Rank);

                            }
                        }
                    }
                }
                return Rank;
            }
            catch (Exception)
            {
                return Rank;
            }
        }

        /// <summary>
        /// Update one book
        /// </summary>
        /// <param name="contactName"></param>
        /// <param name="telHome"></param>
        /// <param name="telWork"></param>
        /// <param name="telMobile"></param>
        /// <param name="telOther"></param>
        /// <param name="contactID">primary key of contact list</param>
        /// <returns>true: success, false: failure</returns>
        public static bool UpdateBookData(string contactName, string telHome, string telWork, string telMobile, string telOther, string contactID)
        {
            bool resultFlag = false;
            // Other2 is not in the SET list, so an update leaves the creator column written by
            // AddBookData unchanged.
            string sqlText = "update " + tableName + " set ContactName=@p1,HomeNumber=@p2,WorkNumber=@p3,MobileNumber=@p4,Other1=@p5 where ID=@p6";
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        command.CommandText = sqlText;
                        OleDbParameter p1 = new OleDbParameter("@p1", contactName);
                        OleDbParameter p2 = new OleDbParameter("@p2", telHome);
                        OleDbParameter p3 = new OleDbParameter("@p3", telWork);
                        OleDbParameter p4 = new OleDbParameter("@p4", telMobile);
                        OleDbParameter p5 = new OleDbParameter("@p5", telOther);
                        OleDbParameter p6 = new OleDbParameter("@p6", contactID);
                        // Parameters are bound by position, so the Add order must match p1 to p6
                        // in the SQL; swapping two Adds would write values into the wrong columns.
                        command.Parameters.Add(p1);
                        command.Parameters.Add(p2);
                        command.Parameters.Add(p3);
                        command.Parameters.Add(p4);
                        command.Parameters.Add(p5);
                        command.Parameters.Add(p6);
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only when ExecuteNonQuery did not throw; an ID with no matching row
                // still gives true.
                resultFlag = true;
            }
            catch (Exception)
            {
            }
            return resultFlag;

        }

        /// <summary>
        /// Loads the full table and deletes each row whose seventh column is empty or "2", using
        /// one connection per deletion. It relies on GetBookData's column order, with the key in
        /// the first column. If loading failed, the table is empty and nothing is deleted.
        /// </summary>
        public static void DeleteAllOutlookData()
        {
            DataTable ContactTable = GetBookData();
            if (ContactTable.Rows.Count != 0)
            {
                foreach (DataRow row in ContactTable.Rows)
                {
                    // The non-short-circuit | evaluates both ToString calls; the result is the
                    // same as with ||.
                    if (string.IsNullOrEmpty(row[6].ToString()) | row[6].ToString() == "2")
                    {
                        // Each deletion's result is ignored, so one failed delete does not stop
                        // the loop.
                        DeleteBookData(row[0].ToString());
                    }
                }
            }
        }



        /// <summary>
        /// Insert one book data
        /// </summary>
        /// <param name="contactName"></param>
        /// <param name="telHome"></param>
        /// <param name="telWork"></param>
        /// <param name="telMobile"></param>
        /// <param name="telOther"></param>
        /// <returns>true: success, false: failure</returns>
        public static bool AddBookData(string contactName, string telHome, string telWork,
string telMobile, string telOther, string creator)
        {
            // Other2 receives the creator argument. ID is not listed, so its value comes from the
            // table's own definition.
            string sqlText = string.Format("INSERT into {0}(ContactName,HomeNumber,WorkNumber,MobileNumber,Other1,Other2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6) ", tableName);
            bool resultFlag = false;
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        command.CommandText = sqlText;
                        OleDbParameter p1 = new OleDbParameter("@p1", contactName);
                        // Null or empty phone and creator values are stored as empty strings
                        // rather than null; contactName is passed as given.
                        OleDbParameter p2 = new OleDbParameter("@p2", string.IsNullOrEmpty(telHome) ? string.Empty : telHome);
                        OleDbParameter p3 = new OleDbParameter("@p3", string.IsNullOrEmpty(telWork) ? string.Empty : telWork);
                        OleDbParameter p4 = new OleDbParameter("@p4", string.IsNullOrEmpty(telMobile) ? string.Empty : telMobile);
                        OleDbParameter p5 = new OleDbParameter("@p5", string.IsNullOrEmpty(telOther) ? string.Empty : telOther);
                        OleDbParameter p6 = new OleDbParameter("@p6", string.IsNullOrEmpty(creator) ? string.Empty : creator);
                        command.Parameters.Add(p1);
                        command.Parameters.Add(p2);
                        command.Parameters.Add(p3);
                        command.Parameters.Add(p4);
                        command.Parameters.Add(p5);
                        command.Parameters.Add(p6);
                        command.ExecuteNonQuery();
                    }
                }
                // True only means no exception was thrown. The inserted row's ID is not returned,
                // though GetMaxContactId can read the highest ID afterwards.
                resultFlag = true;
            }
            catch (Exception)
            {
            }
            return resultFlag;
        }

        public static int GetMaxContactId()
        {
            // -1 marks an empty table or any failure.
            int maxId = -1;
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        command.CommandText = "select top 1 ID from Contact order by ID desc";
                        using (OleDbDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // The direct cast needs the ID column to come back as a boxed
                                // Int32; any other type throws, is caught, and leaves -1.
                                maxId = (int)dataReader[0];
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return maxId;
        }

        /// <summary>
        /// Shared runner for commands with no result set, used here by DeleteBookData.
        /// </summary>
        private static bool ExecuteMDBCommond(string commandText, params OleDbParameter[] parameters)
        {
            bool resultFlag = false;
            try
            {
                using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath))
                {
                    cn.Open();
                    using (OleDbCommand command = cn.CreateCommand())
                    {
                        command.CommandText = commandText;
                        // params gives an empty array when no parameters are passed, so the check
                        // only matters when a caller passes null explicitly.
                        if (parameters != null)
                        {
                            command.Parameters.AddRange(parameters);
                        }
                        command.ExecuteNonQuery();
                    }
                }
                // Success means no exception; the number of affected rows is discarded.
                resultFlag = true;
            }
            catch
            {

            }
            return resultFlag;
        }
    }
}
