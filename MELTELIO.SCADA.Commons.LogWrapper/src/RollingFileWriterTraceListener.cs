/*
 * A TextWriterTraceListener that writes every message to one log file opened in append mode. On
 * the first write of a new day, it closes that file, renames it with the previous day's date and
 * opens a fresh file under the original name. IsWriterValid, called from the constructor and
 * before each write, performs that rollover under a lock shared by all instances and reports
 * whether writing is possible. A failed write or open sets isActive to false, which suppresses
 * writes until the next rollover. Relative file names are resolved against the directory of this
 * assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace MELTELIO.SCADA.Commons.LogWrapper
{
    /// <summary>
    /// Rolling file logger which will create a new logfile each day.
    /// </summary>
    public class RollingFileWriterTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// Static, so rollovers of all listener instances go through one lock.
        /// </summary>
        private static volatile object syncObject = new object();
        /// <summary>
        /// Per listener: a write failure disables writing to this listener's file until the next
        /// day's rollover.
        /// </summary>
        private volatile bool isActive;

        private readonly string fileName;

        private readonly string pathToExecutingAssembly;

        /// <summary>
        /// Starts as DateTime.MinValue, so the first IsWriterValid call always opens the file.
        /// </summary>
        private DateTime currentDate;
        private StreamWriter traceWriter;

        public RollingFileWriterTraceListener(string fileName)
        {
            // Check whether a path is given or not.
            this.fileName = fileName;
            // A colon at index 1 is taken as a drive-qualified path such as C:\logs\app.log and
            // used as given; anything else, such as logs\app.log, is later prefixed with this
            // assembly's directory.
            if (fileName.IndexOf(':') != 1)
            {
                pathToExecutingAssembly = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? "");
            }

            // Opens the file at construction; a failure here is only printed to the console.
            IsWriterValid();
        }

        /// <summary>
        /// Handle TraceEvent.
        /// </summary>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            // source, eventType and id are ignored, since the message already carries LogWriter's
            // formatting.
            WriteLine(message);
        }

        /// <summary>
        /// Writes the value of the object's Format to the file logger.
        /// </summary>
        /// <param name="message"></param>
        public override void Write(string message)
        {
            if (IsWriterValid())
            {
                try
                {
                    traceWriter.Write(message);
                }
                catch (Exception exception)
                {
                    // Writing stays off until IsWriterValid sees a new date; the failure goes to
                    // the console because this listener cannot log it.
                    isActive = false;
                    Console.WriteLine("Deactivated logging for the current period. Error: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Writes the value of the object's Format followed by a line terminator to the file logger.
        /// </summary>
        /// <param name="message"></param>
        public override void WriteLine(string message)
        {
            if (IsWriterValid())
            {                
                try
                {
                    traceWriter.WriteLine(message);
                }
                catch (Exception exception)
                {
                    isActive = false;
                    Console.WriteLine("Deactivated logging for the current period. Error: " + exception.Message);
                }            
            }
        }

        /// <summary>
        /// Closes the current trace writer.
        /// </summary>
        public override void Close()
        {
            if (traceWriter != null)
            {
                try
                {
                    traceWriter.Close();
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Can't close trace logger instance. Error: " + exception.Message);
                }
            }

            // With traceWriter null, IsWriterValid returns false until the date changes, so writes
            // after Close are dropped until then.
            traceWriter = null;
        }

        public override void Flush()
        {
            try
            {
                // An error here switches the listener off the same way a failed write does.
                traceWriter.Flush();
            }
            catch (Exception exception)
            {
                isActive = false;
                Console.WriteLine("Deactivated logging for the current period. Error: " + exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {            
                if (disposing)
                {
                    Close();
                }
                else
                {
                    // Finalizer path: closes the stream directly and swallows any error instead of
                    // calling the overridable Close.
                    if (traceWriter != null)
                    {
                        try
                        {
                            traceWriter.Close();
                        }
                        catch
                        {
                        }
                    }

                    traceWriter = null;
                }
            }
            finally
            {
                // Runs even if closing throws, so the base listener is disposed either way.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Get the filename for a specific date.
        /// </summary>
        /// <returns>The current logfile name</returns>
        private string GetFileName(DateTime? dateTime = null)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Empty when fileName was drive-qualified, so the name is used without a prefix.
            if (!string.IsNullOrEmpty(pathToExecutingAssembly))
            {
                stringBuilder.Append(pathToExecutingAssembly).Append(Path.DirectorySeparatorChar);
            }

            if (dateTime != null)
            {
                // The dated form inserts _yyyyMMdd before the extension: logs\app.log becomes
                // logs\app_yyyyMMdd.log, under the assembly directory when the path is relative.
                stringBuilder
                    .Append(Path.GetDirectoryName(fileName))
                    .Append(Path.DirectorySeparatorChar)
                    .Append(Path.GetFileNameWithoutExtension(fileName))
                    .Append("_")
                    .Append(dateTime.Value.ToString("yyyyMMdd"))
                    .Append(Path.GetExtension(fileName));                
            }
            else
            {
                // The undated form is the live file that writes always go to.
                stringBuilder.Append(fileName);
            }

            return stringBuilder.ToString();
        }
        
        private bool IsWriterValid()
        {
            // Double-checked: the unlocked compare keeps the common same-day path lock-free, and
            // the second compare inside the lock stops two threads from both rolling over.
            if (currentDate.CompareTo(DateTime.Today) != 0)
            {
                lock (syncObject)
                {
                    if (currentDate.CompareTo(DateTime.Today) != 0)
                    {
                        // Set before the attempt, so a failed open is not retried on every call,
                        // only when the date changes again.
                        currentDate = DateTime.Today;
                        try
                        {
                            // Close the previous file if it exists and rename it for the previous log day.
                            if (traceWriter != null)
                            {
                                traceWriter.Close();                                
                                // The closed file is renamed with yesterday's date; if the move
                                // throws, for example because the target already exists, the catch
                                // leaves the listener inactive for the new day.
                                File.Move(GetFileName(), GetFileName(currentDate.AddDays(-1)));
                            }

                            // Create a new logfile writer for the new date.
                            traceWriter = new StreamWriter(GetFileName(), true);
                            isActive = true;
                        }
                        catch (Exception exception)
                        {
                            isActive = false;
                            traceWriter = null;
                            Console.WriteLine("Can't create a new logfile. Error: " + exception.Message);
                        }
                    }
                }
            }
            
            // Both checks are needed: write failures clear isActive while traceWriter stays set,
            // and traceWriter is null after Close.
            return isActive && traceWriter != null;
        }
    }
}
