// Stand-in for DHI's DFS library, which no registry here serves: builds a dfs2 file in the text
// form that Dfs2File.cs describes. Only the members that EvnoMex.DFS2_2016r calls are here.
using System.Collections.Generic;

namespace DHI.Generic.MikeZero.DFS
{
    public class Dfs2Builder
    {
        string _title;
        string _appTitle;
        int _appVersion;
        DfsSpatialAxis _spatialAxis;
        DfsTemporalAxis _timeAxis;
        List<DfsItemInfo> _itemInfo = new List<DfsItemInfo>();
        Dfs2File _file;

        public float DeleteValueFloat;

        public static Dfs2Builder Create(string title, string appTitle, int appVersion)
        {
            Dfs2Builder builder = new Dfs2Builder();
            builder._title = title;
            builder._appTitle = appTitle;
            builder._appVersion = appVersion;
            return builder;
        }

        public void SetSpatialAxis(DfsSpatialAxis spatialAxis)
        {
            _spatialAxis = spatialAxis;
        }

        public void SetTemporalAxis(DfsTemporalAxis timeAxis)
        {
            _timeAxis = timeAxis;
        }

        public void AddDynamicItem(string name, eumQuantity quantity)
        {
            DfsItemInfo item = new DfsItemInfo();
            item.Name = name;
            item.Quantity = quantity;
            _itemInfo.Add(item);
        }

        /// <summary>
        /// Creates the file with its header. The static items follow, then GetFile gives the file
        /// that the dynamic items are written to.
        /// </summary>
        public void CreateFile(string fileName)
        {
            DfsFileInfo fileInfo = new DfsFileInfo();
            fileInfo.DeleteValueFloat = DeleteValueFloat;
            fileInfo.TimeAxis = _timeAxis;
            _file = Dfs2File.Create(fileName, _title, _appTitle, _appVersion, fileInfo, _spatialAxis, _itemInfo);
        }

        public void AddStaticItem(string name, eumQuantity quantity, float[] data)
        {
            _file.WriteStaticItem(name, quantity, data);
        }

        public Dfs2File GetFile()
        {
            return _file;
        }
    }
}
