using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Pelretro.PrintService.BusinessModel.Log
{
    /// <summary>
    /// Reads the current session's block of the log file: the lines after the last separator line
    /// that MainPresenter.Run writes at start.
    /// </summary>
    public class LogAnalyser
    {
        private const string Separator = "--------------------------------------------------------------------------------";

        public Task<string> FindActualLogBlockAsync(string logFile)
        {
            return Task.Run(() => string.Join(Environment.NewLine, actualBlock(logFile)));
        }

        public Task<string> FindErrorsActualLogBlockAsync(string logFile)
        {
            return Task.Run(() => string.Join(Environment.NewLine, actualBlock(logFile).Where(line => line.IndexOf("Error", StringComparison.OrdinalIgnoreCase) >= 0 || line.IndexOf("Warning", StringComparison.OrdinalIgnoreCase) >= 0 || line.IndexOf("Fatal", StringComparison.OrdinalIgnoreCase) >= 0)));
        }

        private static List<string> actualBlock(string logFile)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(logFile) || !File.Exists(logFile))
            {
                return lines;
            }
            // the logger holds the file open
            using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }
            // each start writes a separator line followed by its start line
            int start = 0;
            for (int i = lines.Count - 2; i >= 0; i--)
            {
                if (lines[i].Contains(Separator) && lines[i + 1].Contains("start application with options"))
                {
                    start = i;
                    break;
                }
            }
            return lines.Skip(start).ToList();
        }
    }
}
