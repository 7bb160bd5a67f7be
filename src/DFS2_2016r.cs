using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    /// <summary>
    /// A dfs2 file: its header, one matrix at a time (item kI at time step kT) in Values, and an
    /// output file created with the same header.
    /// </summary>
    public class DFS2_2016r
    {
        public string FileName;
        public string FilePath;
        public bool OkHeader;
        public bool OkValues;

        public int nX, nY;
        public int nI;                  // Dynamic items
        public int nIs;                 // Static items
        public int nT;
        public string[] NameI;
        public eumQuantity[] QuantityI;
        public string[] ListI;
        public string[] ListIs;
        public float NoDataValue;

        // Items 0..nI-1 are the dynamic ones, nI..nI+nIs-1 the static ones.
        public int kI, kT;
        public float[,] Values;         // [row j, column i]

        public Dfs2Builder Builder;
        public Dfs2File Dfs2File;

        DfsSpatialAxis _spatialAxis;
        DfsTemporalAxis _timeAxis;
        DfsStaticItem[] _staticItems;

        /// <summary>
        /// Reads the header of FilePath\FileName. OkHeader is false for a file that is missing or
        /// is not a dfs2. With okCloseFile the file is closed again, else ReadMatrix reads from it.
        /// </summary>
        public void ReadHeader(bool okCloseFile, bool okMessage)
        {
            Close();
            OkHeader = false;
            try
            {
                Dfs2File = DfsFileFactory.Dfs2FileOpen(Path.Combine(FilePath, FileName));
                _spatialAxis = Dfs2File.SpatialAxis;
                _timeAxis = Dfs2File.FileInfo.TimeAxis;
                nX = _spatialAxis.XCount;
                nY = _spatialAxis.YCount;
                nT = _timeAxis.NumberOfTimeSteps;
                NoDataValue = Dfs2File.FileInfo.DeleteValueFloat;

                nI = Dfs2File.ItemInfo.Count;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                ListI = new string[nI];
                for (int i = 0; i < nI; i++)
                {
                    NameI[i] = Dfs2File.ItemInfo[i].Name;
                    QuantityI[i] = Dfs2File.ItemInfo[i].Quantity;
                    ListI[i] = GetItemText(NameI[i], QuantityI[i]);
                }

                List<DfsStaticItem> staticItems = new List<DfsStaticItem>();
                DfsStaticItem staticItem;
                while ((staticItem = Dfs2File.ReadStaticItemNext()) != null)
                    staticItems.Add(staticItem);
                _staticItems = staticItems.ToArray();
                nIs = _staticItems.Length;
                ListIs = new string[nIs];
                for (int i = 0; i < nIs; i++)
                    ListIs[i] = GetItemText(_staticItems[i].Name, _staticItems[i].Quantity);
                OkHeader = true;
            }
            catch (Exception e)
            {
                if (okMessage)
                    MessageBox.Show(e.Message, "dfs2 file not read", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            if (okCloseFile || !OkHeader)
                Close();
        }

        static string GetItemText(string name, eumQuantity quantity)
        {
            return name + " (" + quantity.ItemDescription + ", " + quantity.UnitAbbreviation + ")";
        }

        /// <summary>
        /// Same header, file name and path, with no open file.
        /// </summary>
        public DFS2_2016r Clone()
        {
            DFS2_2016r clone = (DFS2_2016r)MemberwiseClone();
            clone.Builder = null;
            clone.Dfs2File = null;
            clone.Values = null;
            return clone;
        }

        public void ReadMatrix()
        {
            float[] data = (kI < nI) ? Dfs2File.ReadItemTimeStep(kI + 1, kT) : _staticItems[kI - nI].Data;
            Values = new float[nY, nX];
            for (int j = 0; j < nY; j++)
                for (int i = 0; i < nX; i++)
                    Values[j, i] = data[j * nX + i];
        }

        /// <summary>
        /// True where Values holds neither the delete value nor 0.
        /// </summary>
        public bool[,] GetSelection()
        {
            bool[,] selection = new bool[nY, nX];
            for (int j = 0; j < nY; j++)
                for (int i = 0; i < nX; i++)
                    selection[j, i] = (Values[j, i] != NoDataValue && Values[j, i] != 0);
            return selection;
        }

        /// <summary>
        /// Creates FilePath\FileName with the header and the dynamic items, through Builder. The
        /// static items are written next, then the dynamic ones through Dfs2File. With
        /// okCloseFile the file is closed again.
        /// </summary>
        public bool CreateEmptyFile(string title, string appTitle, int appVersion, bool okCloseFile, bool okMessage)
        {
            Close();
            try
            {
                Builder = Dfs2Builder.Create(title, appTitle, appVersion);
                Builder.SetSpatialAxis(_spatialAxis);
                Builder.SetTemporalAxis(_timeAxis);
                Builder.DeleteValueFloat = NoDataValue;
                for (int i = 0; i < nI; i++)
                    Builder.AddDynamicItem(NameI[i], QuantityI[i]);
                Builder.CreateFile(Path.Combine(FilePath, FileName));
            }
            catch (Exception e)
            {
                if (okMessage)
                    MessageBox.Show(e.Message, "dfs2 file not created", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Builder = null;
                return false;
            }
            if (okCloseFile)
                Close();
            return true;
        }

        /// <summary>
        /// Writes Values as item kI: a static item through Builder, a dynamic one through Dfs2File
        /// as the next matrix of time step kT. Without full functionality only the first nMaxFree
        /// columns of the first nMaxFree rows keep their values. OkValues is false when it fails.
        /// </summary>
        public void WriteMatrix(bool okFullFunctionality, int nMaxFree)
        {
            float[] data = new float[nY * nX];
            for (int j = 0; j < nY; j++)
                for (int i = 0; i < nX; i++)
                    data[j * nX + i] = (okFullFunctionality || (i < nMaxFree && j < nMaxFree)) ? Values[j, i] : NoDataValue;
            try
            {
                if (kI < nI)
                    Dfs2File.WriteItemTimeStepNext(data);
                else
                    Builder.AddStaticItem(_staticItems[kI - nI].Name, _staticItems[kI - nI].Quantity, data);
            }
            catch (Exception)
            {
                OkValues = false;
            }
        }

        public void Close()
        {
            if (Dfs2File == null && Builder != null)
                Dfs2File = Builder.GetFile();                                   // Created, but no dynamic item written yet
            if (Dfs2File != null)
                Dfs2File.Close();
            Dfs2File = null;
            Builder = null;
        }
    }
}
