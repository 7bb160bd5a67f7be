using System;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// Counts the runs of a tool and records them in a usage file of the toolbox folder.
    /// </summary>
    public class UsageTracking
    {
        public int nExecutions;

        string _macAddress;
        string _toolName;
        string _folder;

        public UsageTracking(string macAddress, string toolName, string folder)
        {
            _macAddress = macAddress;
            _toolName = toolName;
            _folder = folder;
        }

        /// <summary>
        /// Appends a line: date, tool, MAC address and number of runs.
        /// </summary>
        public void Record()
        {
            File.AppendAllText(Path.Combine(_folder, "UsageTracking.txt"),
                DateTime.Now.ToString("s") + "\t" + _toolName + "\t" + _macAddress + "\t" + nExecutions + Environment.NewLine);
        }
    }
}
