/*
 * Starts the form application only when this process acquires the named mutex. Otherwise it shows
 * the "already launched" message and returns. On platforms other than Windows NT, a byte lock on a
 * temp-folder file is also required.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace FilmPrint
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            string appName = "FilmPrint";
            //ミューテックスのオブジェクトを作成
            Mutex mutex = new Mutex(false, appName);
            //ミューテックスの所有権を要求
            bool hasHandle = false;
            try
            {
                try
                {
                    //ここがfalseだとMutexがすでに獲得されていることを意味
                    hasHandle = mutex.WaitOne(0, false);
                }
                catch (AbandonedMutexException)
                {
                    // An abandoned mutex is now owned by this process, so startup goes ahead.
                    hasHandle = true;
                }
                // Mono's named mutexes are per process: there a lock on a file in the temp
                // folder, held until the process ends, tells of an instance in another process.
                if (hasHandle && Environment.OSVersion.Platform != PlatformID.Win32NT)
                    hasHandle = LockInstanceFile(appName);
                //アプリケーションの起動が2個目か調べる
                if (hasHandle == false)
                {
                    //2個目の場合は終了
                    MessageBox.Show(CommonLocal.GetErrorMessage(ErrCode.APP_ALREADY_LAUNCHED), Properties.Resources.ErrMsgTitle);
                    return;
                }
                //visualstyleを有効に
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            finally
            {
                // Releases the mutex only if it was acquired. ReleaseMutex on an unowned mutex
                // throws.
                if (hasHandle)
                    mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Kept in a static field for the life of the process, so the stream and its lock stay open
        /// until the process exits.
        /// </summary>
        private static FileStream instanceLock;

        private static bool LockInstanceFile(string appName)
        {
            instanceLock = new FileStream(Path.Combine(Path.GetTempPath(), appName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                // Locks the first byte. If another process holds that byte, Lock throws
                // IOException, which is reported as "not acquired".
                instanceLock.Lock(0, 1);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
