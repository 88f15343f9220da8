/*
 * Appends timestamped lines to a per-name log file under a UtilityLogs folder, serialising writes
 * across processes with a named system mutex. The constructor resolves and creates the folder and
 * captures the thread id once; each Log call takes the mutex, opens the file, appends one line and
 * closes it.
 */
using System;
using System.IO;
using System.Threading;

public class UtilLogWriter
{
    private System.Threading.Mutex _m;
    private string _fname;
    private int _currentThreadID;

    public UtilLogWriter(string functionName)
    {
        // Created with initiallyOwned false, so the mutex is only held inside Log.
        _m = new Mutex(false, "UtilLogMutex");
        string folder = "";
        if ( Environment.GetEnvironmentVariable( "IPOFFICE_DIR", EnvironmentVariableTarget.Machine ) != null && Environment.GetEnvironmentVariable( "IPOFFICE_DIR", EnvironmentVariableTarget.Machine ).Length > 0)
        {
            folder = Environment.GetEnvironmentVariable( "IPOFFICE_DIR", EnvironmentVariableTarget.Machine ) + @"\UtilityLogs\";
        }
        if (folder.Length == 0)
        {
            folder = @"C:\Program Files\Galdevia\IP Office\UtilityLogs";
        }
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        _fname = folder + @"\" + functionName  + ".log";
        // The id comes from the constructing thread, so every line from this instance carries it
        // even if Log runs on another thread.
        _currentThreadID = (int)Module1.GetCurrentThreadId();
    }

    public void Log(string message)
    {
        DateTime now = DateTime.Now;
        DateTime today = DateTime.Now;

        string data = "Thread::" + _currentThreadID + "__" + today.ToShortDateString() + ":" + now.ToShortTimeString() + "__" + message;
        _m.WaitOne();
        // The mutex is released even if the write throws, so other writers do not block.
        try
        {
            StreamWriter sw = File.AppendText(_fname);
            try
            {
                sw.WriteLine(data);
            }
            finally
            {
                sw.Close();
            }
        }
        finally
        {
            _m.ReleaseMutex();
        }
    }
}
