// Stand-in for DHI's DFS library, which no registry here serves. It keeps a dfs2 file as plain
// text, so that a grid can be written by hand and an output read back. Only the members that
// EvnoMex.DFS2_2016r calls are here. Blank lines are passed over, numbers are in invariant culture:
//   title <file title>
//   app <application title> <application version>
//   grid <nX> <nY> <x0> <y0> <dx> <dy>
//   time <start yyyy-MM-ddTHH:mm:ss> <time step in seconds> <number of time steps>
//   delete <delete value>
//   item <name>;<item description>;<unit abbreviation>      a line for each dynamic item
//   static <name>;<item description>;<unit abbreviation>    each followed by nY rows of nX values
//   step <time step index>                                  each followed by nY rows for each item
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DHI.Generic.MikeZero.DFS
{
    public static class DfsFileFactory
    {
        public static Dfs2File Dfs2FileOpen(string fileName)
        {
            return Dfs2File.Read(fileName);
        }
    }

    public class Dfs2File
    {
        static readonly CultureInfo _invariant = CultureInfo.InvariantCulture;

        List<DfsStaticItem> _staticItems = new List<DfsStaticItem>();
        int _kStaticItem;
        List<float[][]> _timeSteps = new List<float[][]>();         // [time step][item]
        TextWriter _writer;
        int _nWritten;

        Dfs2File(DfsFileInfo fileInfo, DfsSpatialAxis spatialAxis, List<DfsItemInfo> itemInfo, TextWriter writer)
        {
            FileInfo = fileInfo;
            SpatialAxis = spatialAxis;
            ItemInfo = itemInfo;
            _writer = writer;
        }

        public DfsFileInfo FileInfo { get; private set; }
        public DfsSpatialAxis SpatialAxis { get; private set; }
        public List<DfsItemInfo> ItemInfo { get; private set; }

        /// <summary>
        /// Returns the static items one after the other, and null after the last.
        /// </summary>
        public DfsStaticItem ReadStaticItemNext()
        {
            return (_kStaticItem < _staticItems.Count) ? _staticItems[_kStaticItem++] : null;
        }

        /// <summary>
        /// itemNumber counts from 1, timestepIndex from 0.
        /// </summary>
        public float[] ReadItemTimeStep(int itemNumber, int timestepIndex)
        {
            return _timeSteps[timestepIndex][itemNumber - 1];
        }

        /// <summary>
        /// Writes the dynamic items in order: every item of a time step, then the next time step.
        /// </summary>
        public void WriteItemTimeStepNext(float[] data)
        {
            if (_nWritten % ItemInfo.Count == 0)
                _writer.WriteLine("step " + (_nWritten / ItemInfo.Count).ToString(_invariant));
            WriteRows(data);
            _nWritten++;
        }

        public void Close()
        {
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }

        internal static Dfs2File Create(string fileName, string title, string appTitle, int appVersion, DfsFileInfo fileInfo, DfsSpatialAxis spatialAxis, List<DfsItemInfo> itemInfo)
        {
            StreamWriter writer = new StreamWriter(fileName, false);
            writer.WriteLine("title " + title);
            writer.WriteLine("app " + appTitle + " " + appVersion.ToString(_invariant));
            writer.WriteLine(string.Join(" ", "grid", spatialAxis.XCount.ToString(_invariant), spatialAxis.YCount.ToString(_invariant),
                spatialAxis.X0.ToString("R", _invariant), spatialAxis.Y0.ToString("R", _invariant), spatialAxis.Dx.ToString("R", _invariant), spatialAxis.Dy.ToString("R", _invariant)));
            writer.WriteLine(string.Join(" ", "time", fileInfo.TimeAxis.StartDateTime.ToString("s", _invariant), fileInfo.TimeAxis.TimeStep.ToString("R", _invariant),
                fileInfo.TimeAxis.NumberOfTimeSteps.ToString(_invariant)));
            writer.WriteLine("delete " + fileInfo.DeleteValueFloat.ToString("R", _invariant));
            foreach (DfsItemInfo item in itemInfo)
                writer.WriteLine("item " + FormatItem(item.Name, item.Quantity));
            return new Dfs2File(fileInfo, spatialAxis, itemInfo, writer);
        }

        internal void WriteStaticItem(string name, eumQuantity quantity, float[] data)
        {
            _writer.WriteLine("static " + FormatItem(name, quantity));
            WriteRows(data);
        }

        void WriteRows(float[] data)
        {
            for (int j = 0; j < SpatialAxis.YCount; j++)
            {
                _writer.WriteLine(string.Join(" ", data.Skip(j * SpatialAxis.XCount).Take(SpatialAxis.XCount).Select(v => v.ToString("R", _invariant))));
            }
        }

        /// <summary>
        /// Reads the whole file; a FormatException tells that it is not a dfs2 file of this form.
        /// </summary>
        internal static Dfs2File Read(string fileName)
        {
            Queue<string> lines = new Queue<string>(File.ReadAllLines(fileName).Select(l => l.Trim()).Where(l => l.Length > 0));
            TakeLine(lines, "title");
            TakeLine(lines, "app");
            string[] grid = Split(TakeLine(lines, "grid"), 6);
            DfsSpatialAxis spatialAxis = new DfsSpatialAxis();
            spatialAxis.XCount = int.Parse(grid[0], _invariant);
            spatialAxis.YCount = int.Parse(grid[1], _invariant);
            spatialAxis.X0 = double.Parse(grid[2], _invariant);
            spatialAxis.Y0 = double.Parse(grid[3], _invariant);
            spatialAxis.Dx = double.Parse(grid[4], _invariant);
            spatialAxis.Dy = double.Parse(grid[5], _invariant);
            string[] time = Split(TakeLine(lines, "time"), 3);
            DfsFileInfo fileInfo = new DfsFileInfo();
            fileInfo.TimeAxis = new DfsTemporalAxis();
            fileInfo.TimeAxis.StartDateTime = DateTime.ParseExact(time[0], "s", _invariant);
            fileInfo.TimeAxis.TimeStep = double.Parse(time[1], _invariant);
            fileInfo.TimeAxis.NumberOfTimeSteps = int.Parse(time[2], _invariant);
            fileInfo.DeleteValueFloat = float.Parse(TakeLine(lines, "delete"), _invariant);

            List<DfsItemInfo> itemInfo = new List<DfsItemInfo>();
            while (NextIs(lines, "item"))
                itemInfo.Add(ParseItem<DfsItemInfo>(TakeLine(lines, "item")));
            Dfs2File file = new Dfs2File(fileInfo, spatialAxis, itemInfo, null);
            while (NextIs(lines, "static"))
            {
                DfsStaticItem staticItem = ParseItem<DfsStaticItem>(TakeLine(lines, "static"));
                staticItem.Data = ReadRows(lines, spatialAxis);
                file._staticItems.Add(staticItem);
            }
            while (lines.Count > 0)
            {
                TakeLine(lines, "step");
                float[][] timeStep = new float[itemInfo.Count][];
                for (int k = 0; k < itemInfo.Count; k++)
                    timeStep[k] = ReadRows(lines, spatialAxis);
                file._timeSteps.Add(timeStep);
            }
            return file;
        }

        static bool NextIs(Queue<string> lines, string keyword)
        {
            return lines.Count > 0 && (lines.Peek() == keyword || lines.Peek().StartsWith(keyword + " "));
        }

        static string TakeLine(Queue<string> lines, string keyword)
        {
            if (!NextIs(lines, keyword))
                throw new FormatException("Line '" + keyword + "' expected.");
            return lines.Dequeue().Substring(keyword.Length).Trim();
        }

        static string[] Split(string text, int n)
        {
            string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != n)
                throw new FormatException(n + " values expected in '" + text + "'.");
            return words;
        }

        static string FormatItem(string name, eumQuantity quantity)
        {
            return name + ";" + quantity.ItemDescription + ";" + quantity.UnitAbbreviation;
        }

        static T ParseItem<T>(string text) where T : DfsItemInfo, new()
        {
            string[] parts = text.Split(';');
            if (parts.Length != 3)
                throw new FormatException("Name;item description;unit expected in '" + text + "'.");
            T item = new T();
            item.Name = parts[0];
            item.Quantity = new eumQuantity(parts[1], parts[2]);
            return item;
        }

        static float[] ReadRows(Queue<string> lines, DfsSpatialAxis spatialAxis)
        {
            List<float> data = new List<float>();
            for (int j = 0; j < spatialAxis.YCount; j++)
            {
                if (lines.Count == 0)
                    throw new FormatException("Row " + j + " missing.");
                data.AddRange(Split(lines.Dequeue(), spatialAxis.XCount).Select(w => float.Parse(w, _invariant)));
            }
            return data.ToArray();
        }
    }
}
