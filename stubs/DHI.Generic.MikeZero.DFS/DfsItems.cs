// Stand-in for DHI's DFS library, which no registry here serves: the header parts of a dfs2 file.
// Only the members that EvnoMex.DFS2_2016r calls are here.
using System;

namespace DHI.Generic.MikeZero.DFS
{
    /// <summary>
    /// Equidistant grid: XCount columns and YCount rows of Dx by Dy cells from (X0, Y0).
    /// </summary>
    public class DfsSpatialAxis
    {
        public int XCount, YCount;
        public double X0, Y0, Dx, Dy;
    }

    /// <summary>
    /// Equidistant time axis: NumberOfTimeSteps steps of TimeStep seconds from StartDateTime.
    /// </summary>
    public class DfsTemporalAxis
    {
        public DateTime StartDateTime;
        public double TimeStep;
        public int NumberOfTimeSteps;
    }

    public class DfsFileInfo
    {
        public float DeleteValueFloat;
        public DfsTemporalAxis TimeAxis;
    }

    public class DfsItemInfo
    {
        public string Name;
        public eumQuantity Quantity;
    }

    /// <summary>
    /// A static item with its values, row after row (nX values a row).
    /// </summary>
    public class DfsStaticItem : DfsItemInfo
    {
        public float[] Data;
    }
}
