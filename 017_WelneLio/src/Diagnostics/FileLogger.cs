/*
 * Writes lines to a UTF-8 text file named after a type. The file is opened on the first Write and
 * flushed after each line.
 */
using System;
using System.IO;
using System.Text;

namespace WelneLio.Diagnostics
{
    public struct FileLogger
    {
        Type _type;
        string _relativePath;
        StreamWriter _summaryLog;

        public FileLogger(Type type, string relativePath)
        {
            _type = type;
            _relativePath = relativePath;
            _summaryLog = null;
        }

        public void Write(string message)
        {
            // Because this is a struct, a copy made before the first Write opens its own writer.
            _summaryLog = _summaryLog ?? Open();

            _summaryLog.WriteLine(message);
            _summaryLog.Flush();
        }

        public void Write(object obj)
        {
            Write(obj?.ToString() ?? "");
        }

        public void Write(string format, params object[] args)
        {
            _summaryLog = _summaryLog ?? Open();

            _summaryLog.WriteLine(format, args);
            _summaryLog.Flush();
        }

        static string GetFilePath(Type t, string relativePath)
        {
            var filename = (t?.Name ?? "log");
            // For a type Foo and the path "logs", this gives the assembly folder, then logs, then
            // Foo.txt. With no type, it uses My Documents and log.txt.
            var appDir = (t == null)
                ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
                : System.IO.Path.GetDirectoryName(t.Assembly.Location);
            var path = System.IO.Path.Combine(appDir, relativePath);
            path = System.IO.Path.Combine(path, filename + ".txt");
            return path;
        }

        StreamWriter Open()
        {
            var path = GetFilePath(_type, _relativePath);
            // With append set to false, any existing file is overwritten, so each logger starts a
            // new log.
            return new StreamWriter(path, false, Encoding.UTF8);
        }
    }
}
