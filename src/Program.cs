/*
 * Starts the application. The -u and -version switches act and return at once. Otherwise it hands
 * off to an already running instance unless a window position was passed, then applies the
 * configured culture and moves an old work folder. It then creates the settings file and the
 * database, or upgrades an existing database, and writes embedded resource files before running
 * MainForm. DeployFile writes a resource only when its target file is absent, so every start
 * repeats the deployment without overwriting anything already installed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using BranoRo;
using System.IO;
using System.Data.OleDb;
using System.Configuration;
using System.Globalization;
using System.Threading;

namespace VelvoNix
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {            
            // "-u" kills every other process named GarsaTo, then this one returns.
            if (args.Length > 0 && args[0] == "-u")
            {
                //將其他的program屠滅光光
                Process thisProcess = Process.GetCurrentProcess();
                // Looking up processes by name also returns this process, so the Id check keeps it
                // from killing itself.
                Process[] otherProcess = Process.GetProcessesByName("GarsaTo");
                foreach (Process p in otherProcess)
                {
                    if (p.Id != thisProcess.Id)
                    {
                        p.Kill();
                    }
                }
                return;
            }
            else if (args.Length > 0 && args[0].Equals("-version", StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBox.Show(ConstVariable.SoftwareVersion);
                return;
            }
            else
            {
                // X and Y matter only when exactly two arguments both parse as integers; for "100
                // 200" the window opens at left 100, top 200, while "100 abc" leaves
                // specifiedWindowLocation false.
                int X = -1;
                int Y = -1;
                bool specifiedWindowLocation = false;
                if (args.Length.Equals(2) == true)
                {
                    specifiedWindowLocation = int.TryParse(args[0], out X) && int.TryParse(args[1], out Y);
                }

                // A count above one means another instance besides this one is running, so
                // IMControl.ShowWelrelix is called and this process exits before touching any
                // files.
                if (specifiedWindowLocation == false && Process.GetProcessesByName("GarsaTo").Length > 1) //若以指定視窗位置啟動，則代表用戶需求視窗位置，所以忽略掉該func.
                {
                    IMControl.ShowWelrelix();
                    return;
                }

                // The Language app setting must be a culture name CultureInfo accepts; it is set
                // on the resources and on both thread cultures so that resource lookups and
                // formatting all follow it.
                string lanuageConfig = ConfigurationManager.AppSettings["Language"];
                Thread CurThread = Thread.CurrentThread;
                CultureInfo setLanuage = new CultureInfo(lanuageConfig);
                Properties.Resources.Culture = setLanuage;
                CurThread.CurrentCulture = setLanuage;
                CurThread.CurrentUICulture = setLanuage;
                

                // The move happens only while the old folder still exists; any failure, such as
                // the new folder already existing, is ignored and startup goes on.
                if (Directory.Exists(ConstVariable.GetOldWorkFolderWithoutCreate()))
                {
                    try
                    {
                        Directory.Move(ConstVariable.GetOldWorkFolderWithoutCreate(), ConstVariable.GetWorkFolderWithoutCreate());
                    }
                    catch
                    {
                    }
                }

                string pbPath = ConstVariable.GetDatabasePath();
                string settingPath = ConstVariable.GetSettingPath();
                string ringerFilePath = ConstVariable.GetRingerFilePath();
                
                // Removing the ringer file after a failed deploy is itself guarded, because
                // DeployFile may already have deleted it or the file may still be locked.
                if (File.Exists(ringerFilePath) == false)
                {
                    if (DeployFile(ringerFilePath, Properties.Resources.Ringer) == false)   //部署失敗
                    {
                        try
                        {
                            File.Delete(ringerFilePath);
                        }
                        catch
                        { 
                        }
                    }
                }

                // Gives the settings file a well-formed XML document with an empty Content root
                // when none exists; an existing file is left untouched.
                if (File.Exists(settingPath) == false)
                {
                    using (StreamWriter sw = new StreamWriter(settingPath))
                    {
                        sw.Write(@"<?xml version=""1.0"" encoding=""utf-8""?><Content></Content>");
                    }
                }

                // A missing database is created from the embedded PhoneBook resource; only an
                // existing database goes through the version check below.
                if (!File.Exists(pbPath))
                {
                    if (DeployFile(pbPath, Properties.Resources.PhoneBook) == false)
                    {
                        File.Delete(pbPath);
                    }
                }
                else
                {
                    //if version info incorrect,update version info and create the table of ContactRank
                    bool isNeedUpdate = false;

                    using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                    {
                        // Select Version Error , then need create new version
                        using (OleDbCommand selectVer = new OleDbCommand("select Version from VersionInfo", conn))
                        {
                            using (OleDbDataReader reader = selectVer.ExecuteReader())
                            {
                                if (reader.Read())
                                    isNeedUpdate = !((string)reader[0]).Equals("1.0.0.4", StringComparison.InvariantCultureIgnoreCase);
                            }
                        }

                        // Table creation comes first; if the version update then throws, the version
                        // stays old and the upgrade is retried on the next launch, where the table
                        // may already exist.
                        if (isNeedUpdate == true)
                        {
                            try
                            {
                                try
                                {
                                    // Errors from this statement, such as ContactRank already
                                    // existing, are swallowed so the version update still runs.
                                    using (OleDbCommand creTable = new OleDbCommand(@"CREATE TABLE ContactRank (ContactId INTEGER PRIMARY KEY,Rank INTEGER)", conn))
                                    {
                                        creTable.ExecuteNonQuery();
                                    }
                                }
                                catch
                                {
                                }

                                using (OleDbCommand verUpdate = new OleDbCommand("update VersionInfo set Version='1.0.0.4'", conn))
                                {
                                    verUpdate.ExecuteNonQuery();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The DeployFile results below are ignored; a file that failed to deploy is
                // retried on the next start, since only existing files are skipped.
                string theFile = ConstVariable.Get_tts_en_us_cid_adela();
                DeployFile(theFile, Properties.Resources.tts_en_us_cid_adela_v1_0);

                #region  語音辨識模型釋放
                theFile = ConstVariable.GetVR_BuildList_ExeFilePath();
                DeployFile(theFile, Properties.Resources.BuildList_vc9);
                
                theFile = ConstVariable.GetVRExeFilePath();
                DeployFile(theFile, Properties.Resources.RecogPipe_vc9);

                theFile = ConstVariable.Get_sfsVerify_FilePath();
                DeployFile(theFile, Properties.Resources.sfsVerify);

                theFile = ConstVariable.Get_sfsAll_FilePath();
                DeployFile(theFile, Properties.Resources.sfsAll);

                theFile = ConstVariable.Get_sfsAllNoFS_FilePath();
                DeployFile(theFile, Properties.Resources.sfsAllNoFS);

                theFile = ConstVariable.Get_sfsRecog_FilePath();
                DeployFile(theFile, Properties.Resources.sfsRecog);

                theFile = ConstVariable.Get_sfsRecogNoFS_FilePath();                
                DeployFile(theFile, Properties.Resources.sfsRecogNoFS);

                theFile = ConstVariable.Get_lts_en_us_9_3_FilePath();
                DeployFile(theFile, Properties.Resources.lts_en_us_9_3);

                theFile = ConstVariable.Get_nn_en_us_mfcc_8k_15_big_250_v4_7_FilePath();
                DeployFile(theFile, Properties.Resources.nn_en_us_mfcc_8k_15_big_250_v4_7);

                theFile = ConstVariable.GetItemChoiceDictionary();
                DeployFile(theFile, Properties.Resources.ItemChoice);

                theFile = ConstVariable.GetIncomingCmdDictionary();
                DeployFile(theFile, Properties.Resources.Incoming);

                theFile = ConstVariable.GetPhoneBookTypeChoiceDictionary();
                DeployFile(theFile, Properties.Resources.PhoneChoice);
                
                #endregion

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                MainForm f = new MainForm();
                // Any arguments that are not a parsed window position, for example a single
                // unknown switch or "100 abc", put the form into test mode.
                if (args.Length > 0 && specifiedWindowLocation == false)
                {
                    f.SetToTestMode();
                }
                if (specifiedWindowLocation == true)
                {
                    f.DefinedLeft = X; f.DefinedTop = Y;
                }
                Application.Run(f);
            }
        }

        /// <summary>
        /// Returns true when the file already exists or was written in full, and false when the
        /// write failed. An existing file is never replaced, so a changed resource does not reach a
        /// file that is already installed.
        /// </summary>
        private static bool DeployFile(string fullFilePath,byte[] data)
        {
            if (File.Exists(fullFilePath))
                return true;

            try
            {
                // FileMode.Create is reached only for a path that did not exist; an empty data
                // array yields a zero-length file that later starts treat as deployed.
                using (FileStream fs = new FileStream(fullFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    fs.Write(data, 0, data.Length);
                }
            }
            catch   //可能這個檔案正在被佔用
            {
                // A partly written file is removed, so a later start deploys it again.
                try
                {
                    File.Delete(fullFilePath);
                }
                catch
                {
                }
                return false;
            }

            return true;
        }
    }
}
