/*
 * Copies Unity log messages into a file under persistentDataPath, one line per message, optionally
 * prefixed with the local time and the log type, with stack lines appended for one chosen log
 * type. StartTrace creates or truncates the file and subscribes OnLog, and CloseTrace unsubscribes
 * and closes the file. OnLog reads the option fields on every message, so SetLogOptions can be
 * called before or during tracing.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 日志写文件：把每条日志写成一行到 persistentDataPath/DebugTrace.log
/// </summary>
public class DebugTrace : Singleton<DebugTrace>
{
    private bool writeTime;
    private int stackLines;
    /// <summary>
    /// Exception is the default type, but stackLines starts at 0, so no stack lines are written
    /// until SetLogOptions sets a count.
    /// </summary>
    private LogType stackType = LogType.Exception;
    private bool writeType;
    private StreamWriter writer;

    /// <summary>
    /// writeTime：行首写时间；stackLines、stackType：该类型的日志后面写最多 stackLines 行堆栈；writeType：写日志类型
    /// </summary>
    public void SetLogOptions(bool writeTime, int stackLines, LogType stackType, bool writeType)
    {
        this.writeTime = writeTime;
        this.stackLines = stackLines;
        this.stackType = stackType;
        this.writeType = writeType;
    }

    /// <summary>
    /// 开始记录：新建日志文件，监听日志
    /// </summary>
    public void StartTrace()
    {
        if (writer != null)
        {
            // A second start does nothing, so the handler is never subscribed twice and the open
            // file is kept.
            return;
        }
        string path = Path.Combine(Application.persistentDataPath, "DebugTrace.log");
        // FileMode.Create truncates the previous log; FileShare.ReadWrite lets other readers open
        // the file while it is being written.
        writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
        // Each line is flushed as it is written, so the file stays current.
        writer.AutoFlush = true;
        Application.logMessageReceived += OnLog;
    }

    /// <summary>
    /// 结束记录：取消监听，关闭文件
    /// </summary>
    public void CloseTrace()
    {
        // Unsubscribing before closing keeps later messages from reaching a closed writer.
        Application.logMessageReceived -= OnLog;
        if (writer != null)
        {
            writer.Close();
            writer = null;
        }
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        string line = condition;
        if (writeType)
        {
            // The type prefix is added before the time prefix, so a full line reads time, then
            // [Type], then the message.
            line = "[" + type + "] " + line;
        }
        if (writeTime)
        {
            line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + line;
        }
        writer.WriteLine(line);
        if (type == stackType && !string.IsNullOrEmpty(stackTrace))
        {
            string[] lines = stackTrace.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Empty lines are dropped before counting, so stackLines limits only non-empty frames.
            for (int i = 0; i < lines.Length && i < stackLines; i++)
            {
                // TrimEnd removes the carriage return left by CRLF line endings.
                writer.WriteLine("    " + lines[i].TrimEnd('\r'));
            }
        }
    }
}
