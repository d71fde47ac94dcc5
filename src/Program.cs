/*
 * Starts the application. Builds with major version 0 refuse to run outside a fixed date window, a
 * named mutex stops a second copy, and then the main dialog runs. Before the dialog opens,
 * handlers are attached that report unhandled exceptions and exit, settings from an older version
 * are imported, stale settings folders are deleted, and the UI language is chosen.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SELLEZO.p5069_62
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (Assembly.GetExecutingAssembly().GetName().Version.Major < 1)
            {
                // TimeSpan.Days truncates toward zero, so a run 10 hours past the limit gives 0
                // and still starts, while a run 30 hours past gives -1 and is refused; the start
                // bound works the same way.
                TimeSpan DateLimit = DateTime.Parse("2022/12/31") - DateTime.Now;
                TimeSpan DateNow = DateTime.Now - DateTime.Parse("2022/7/4");


                //日付の小さい方が制限日
                if ((DateNow.Days < 0) || (DateLimit.Days < 0))
                {
                    SELLEZO.Forms.TopMostMessageBox.Show("本ソフトウェアは検証版です。\r\n量産版のアクチュエータには使用できません。\r\n最新版の設定ソフトに更新してご使用ください。", "Warning!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }

            //二重起動防止用ID
            string id = "SELLEZO.eActuatorSetupTool";

            //Mutexの作成
            System.Threading.Mutex mutex = new Mutex(true, id, out bool createdNew);

            //ソフトの二重起動を防止
            if (createdNew == false)
            {
                // Another instance already owns the mutex. The language is set first so that the
                // warning is localised, and the mutex is only closed, not released, because this
                // thread never gained ownership.
                InitLanguage();
                SELLEZO.Forms.TopMostMessageBox.Show(Properties.Resources.MsgErrorDoubleStart, Properties.Resources.MsgInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mutex.Close();
                return 0;
            }

            try
            {
                // Both handlers are attached before any form exists, so exceptions on the UI
                // thread and on other threads both end in a message box and Application.Exit.
                Application.ThreadException += Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += Application_UnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.DoEvents();

                // This runs before InitLanguage so that a Language value imported from an older
                // version is the one that gets read.
                UpgradeIniFile();

                InitLanguage();

                // 通常実行
                Application.Run(new Dlg.DlgTop());
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }

            return 0;
        }

        private static void InitLanguage()
        {
            string code = Properties.Settings.Default.Language;
            // An empty or "Default" setting falls back to the system culture's two-letter code, so
            // a ja-JP system yields "ja", which is then written back into the setting.
            if (string.IsNullOrEmpty(code) || (code == "Default"))
            {
                code = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            }

            var culture = new System.Globalization.CultureInfo(code, false);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            Properties.Resources.Culture = culture;
            Properties.Settings.Default.Language = code;
        }

        /// <summary>
        /// 旧バージョンの設定をインポートします。
        /// </summary>
        private static void UpgradeIniFile()
        {
            try
            {
                // The flag is cleared and saved right after Upgrade copies the previous version's
                // values, so the import happens once for each new version.
                if (Properties.Settings.Default.UpgradeRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                    CleanUpOldConfig();
                }
            }
            catch (Exception ex)
            {
                // Deletes the configuration file named by an inner ConfigurationException and then
                // saves fresh settings. Without such an exception the name is empty, File.Exists
                // is false, and only the save runs.
                string filename = (ex.InnerException as ConfigurationException)?.Filename ?? String.Empty;
                if (File.Exists(filename))
                    File.Delete(filename);

                Properties.Settings.Default.Save();
            }
        }

        private static void CleanUpOldConfig()
        {
            // Failures are swallowed so that cleanup cannot stop startup, though a single failure
            // also ends the loop early.
            try
            {
                var fileinfo = new FileInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);

                //デフォルトでは、設定のバージョンディレクトリが次々にできてしまうので、
                //旧バージョンのディレクトリを削除して、１つのバージョンのディレクトリだけが残るようにする
                foreach (var dir in fileinfo.Directory.Parent.EnumerateDirectories("*", SearchOption.TopDirectoryOnly))
                {
                    //バージョンのサブディレクトリじゃないものは落とす
                    if (Version.TryParse(dir.Name, out Version ver))
                    {
                        //自分より古いバージョンを削除
                        if (ver < Assembly.GetExecutingAssembly().GetName().Version)
                            dir.Delete(true);
                    }
                }
            }
            catch
            {
                //のこす
            }
        }

        /// <summary>
        /// ソフトの例外時の処理
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                SELLEZO.Forms.TopMostMessageBox.Show(
                    $"[{Properties.Resources.ExceptionMessage}]: {e.Exception.Message}\r\n" +
                    $"[{Properties.Resources.ExceptionSource}]: {e.Exception.Source}\r\n" +
                    $"[{Properties.Resources.ExceptionStackTrace}]: {e.Exception.StackTrace}",
                    Properties.Resources.MsgErrorTitle ?? String.Empty
                );
            }
            finally
            {
                // Exit is in finally, so the application closes even if showing the message box
                // throws.
                Application.Exit();
            }
        }

        /// <summary>
        /// ソフトの例外時の処理
        /// </summary>
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                SELLEZO.Forms.TopMostMessageBox.Show(
                    ((Exception)e.ExceptionObject).Message,
                    Properties.Resources.MsgErrorTitle ?? String.Empty
                );

                SELLEZO.Forms.TopMostMessageBox.Show(
                    $"[{Properties.Resources.ExceptionMessage}]: {((Exception)e.ExceptionObject).Message}\r\n" +
                    $"[{Properties.Resources.ExceptionSource}]: {((Exception)e.ExceptionObject).Source}\r\n" +
                    $"[{Properties.Resources.ExceptionStackTrace}]: {((Exception)e.ExceptionObject).StackTrace}",
                    Properties.Resources.MsgErrorTitle ?? String.Empty
                );
            }
            finally
            {
                Application.Exit();
            }
        }
    }
}
