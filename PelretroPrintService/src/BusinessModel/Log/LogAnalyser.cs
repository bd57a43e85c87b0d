using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static Pelretro.Messaging.MessagingTypes;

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
            // the logger starts each line's text with its level's prefix
            var prefixes = new Pelretro.Resources().ProtLevelShorts;
            var errorPrefixes = new[] { ProtocolLevels.Fatal, ProtocolLevels.Error, ProtocolLevels.Warning }.Select(level => prefixes[(int)level].Trim()).ToList();
            return Task.Run(() => string.Join(Environment.NewLine, actualBlock(logFile).Where(line => errorPrefixes.Any(prefix => line.Contains(prefix)))));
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
