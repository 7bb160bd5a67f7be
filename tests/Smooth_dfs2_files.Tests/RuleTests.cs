/*
 * Checks the grid arithmetic and the helpers on small matrices traced by hand. The grid tests
 * cover smoothing with three kinds of average, statistics and percentiles over all data cells or
 * only selected ones, and capping. The helper tests cover item scoring, the recent path list, the
 * log file and number parsing. Matrices are passed with their counts rows first, and -99 marks a
 * cell without data.
 */
using System;
using System.IO;
using Xunit;
using static EvnoMex.Tests.FormDriver;

namespace EvnoMex.Tests
{
    public class Math2DTests
    {
        const float _noData = -99;

        [Theory]
        [InlineData(0, 7f / 3)]
        [InlineData(1, 9f / 4)]
        [InlineData(2, 13f / 6)]
        public void Smoothing_WeighsByTheTypeOfAverage_TheCellItselfAtTheCentralCellRadius(int avgType, float expected)
        {
            int nValues = 0;
            float nMean = 0;
            // For cell (0,1) of 1 2 4 with radius 1, type 0 gives (1 + 2 + 4) / 3; type 1 weighs
            // the cell 1 / 0.5 = 2, giving (4 + 1 + 4) / 4; type 2 weighs it 1 / 0.5² = 4, giving
            // (8 + 1 + 4) / 6.
            float[,] smoothed = Math2D.Smoothing(new float[,] { { 1, 2, 4 } }, 1, 3, _noData, 1, false, avgType, 0.5f, ref nValues, ref nMean);
            Assert.Equal(expected, smoothed[0, 1], 5);
        }

        [Fact]
        public void Smoothing_TakesTheCellsWhoseCentresLieWithinTheRadius_AndCountsThem()
        {
            int nValues = 0;
            float nMean = 0;
            // Radius 1.5 takes in the diagonals at 1.414, so the centre averages all nine cells,
            // (8 + 10) / 9, and a corner averages four, (3 + 10) / 4; nMean is the mean number of
            // cells per average, (4 × 4 + 4 × 6 + 9) / 9.
            float[,] smoothed = Math2D.Smoothing(new float[,] { { 1, 1, 1 }, { 1, 10, 1 }, { 1, 1, 1 } }, 3, 3, _noData, 1.5f, false, 0, 1, ref nValues, ref nMean);
            Assert.Equal(2f, smoothed[1, 1], 5);
            Assert.Equal(13f / 4, smoothed[0, 0], 5);
            Assert.Equal(9, nValues);
            Assert.Equal(49f / 9, nMean, 5);
        }

        [Fact]
        public void Smoothing_LeavesNoDataOut_AndWithNoDataOnlyFillsJustThoseCells()
        {
            float[,] values = { { 2, _noData, 4 }, { 6, _noData, _noData }, { _noData, _noData, _noData } };
            int nValues = 0;
            float nMean = 0;
            AssertMatrix(new float[,] { { 4, _noData, 4 }, { 4, _noData, _noData }, { _noData, _noData, _noData } },
                Math2D.Smoothing(values, 3, 3, _noData, 1, false, 0, 1, ref nValues, ref nMean));
            // Filling reads neighbours from the input, not from cells filled in the same pass:
            // (2,0) takes 6 from above, while (2,1) stays empty because all its neighbours started
            // empty.
            AssertMatrix(new float[,] { { 2, 3, 4 }, { 6, 6, 4 }, { 6, _noData, _noData } },
                Math2D.Smoothing(values, 3, 3, _noData, 1, true, 0, 1, ref nValues, ref nMean));
            Assert.Equal(2, nValues);
        }

        [Fact]
        public void StatsAndPercentiles_CountTheDataCells_OrOnlyTheSelectedOnes()
        {
            float[,] values = { { 1, 2, _noData }, { 4, 8, 5 } };
            bool[,] selection = { { true, true, true }, { false, true, false } };
            // The five values are minimum, maximum, mean, population standard deviation √(30 / 5)
            // and median; with a 1 by 1 selection all data cells count, while the selection leaves
            // only 1, 2 and 8.
            Assert.Equal(new float[] { 1, 8, 4, (float)Math.Sqrt(6), 4 }, Math2D.GetStats(values, 2, 3, _noData, new bool[1, 1]));
            Assert.Equal(new float[] { 1, 8, 11f / 3, (float)Math.Sqrt(86f / 9), 2 }, Math2D.GetStats(values, 2, 3, _noData, selection));
            // Linear interpolation in the sorted data: rank 0.9 × 4 = 3.6 in 1 2 4 5 8 gives 5 +
            // 0.6 × 3 = 6.8, and rank 0.75 × 2 = 1.5 in 1 2 8 gives 2 + 0.5 × 6 = 5.
            Assert.Equal(6.8f, Math2D.GetPercentile(values, _noData, 0.9f), 5);
            Assert.Equal(5f, Math2D.GetPercentile(values, 2, 3, _noData, selection, 0.75f), 5);
        }

        [Fact]
        public void Capping_RaisesToLowerAndLowersToHigher_CountingEach_AndLeavesNoData()
        {
            int nCapped = 0, nValues = 0;
            float[,] capped = Math2D.Capping(new float[,] { { 0, 5, 12 }, { _noData, 15, 3 } }, 2, 3, _noData, 2, 10, ref nCapped, ref nValues);
            AssertMatrix(new float[,] { { 2, 5, 10 }, { _noData, 10, 3 } }, capped);
            // The first count takes the cell raised to the lower bound (0), the second the cells
            // lowered to the higher bound (12 and 15).
            Assert.Equal(1, nCapped);
            Assert.Equal(2, nValues);
        }
    }

    public class HelperTests
    {
        [Fact]
        public void CreateEmptyFile_FailsWhereTheFileCannotBeCreated()
        {
            string folder = NewFolder();
            DFS2_2016r input = new DFS2_2016r();
            input.FilePath = folder;
            input.FileName = Path.GetFileName(WriteFile(folder, "model.dfs2", Input));
            input.ReadHeader(true, false);
            DFS2_2016r output = input.Clone();
            output.FilePath = Path.Combine(folder, "missing");
            // The target folder does not exist, and the test expects false rather than an
            // exception.
            Assert.False(output.CreateEmptyFile("title", "app", 0, false, false));
        }

        [Fact]
        public void ScoreItems_RanksTheDescriptionThenTheUnitThenTheName_IgnoringCase()
        {
            int description = EUM_2012r.ScoreItems("Codes", "grid codes", "()", "m", "Grid Codes", "Integer");
            int unit = EUM_2012r.ScoreItems("Depth", "Bathymetry", "M", "m", "Grid Codes", "Integer");
            int name = EUM_2012r.ScoreItems("Integer codes", "Undefined", "()", "m", "Grid Codes", "Integer");
            int none = EUM_2012r.ScoreItems("Depth", "Bathymetry", "", "", "Grid Codes", "Integer");
            // Matching ignores case, and the name still scores even though Integer codes is not
            // equal to Integer.
            Assert.True(description > unit && unit > name && name > none);
            Assert.Equal(0, none);
        }

        [Fact]
        public void PathList_PutsTheLatestFirst_Once_IgnoringCaseAndEmptyPaths()
        {
            FilePathList pathList = new FilePathList();
            pathList.updatePathList("/a");
            pathList.updatePathList("/b");
            // Adding a path again in another case replaces the old spelling and moves it to the
            // front; an empty path changes nothing.
            Assert.Equal(new[] { "/A", "/b" }, pathList.updatePathList("/A"));
            Assert.Equal(new[] { "/A", "/b" }, pathList.updatePathList(""));
            Assert.Equal(1, pathList.GetIndex("/B"));
            Assert.Equal(-1, pathList.GetIndex("/c"));
            Assert.True(pathList.maxWidth > 0);
        }

        [Fact]
        public void Log_KeepsOnlyTheLinesWrittenWhileOpen_AndClosesOnce()
        {
            string folder = NewFolder();
            Log log = new Log();
            log.WriteLine("before");
            log.Open(folder, "model.dfs2", "header");
            log.WriteLine("line");
            log.Close(false);
            log.WriteLine("after");
            // Once the log is closed, a second Close opens no dialog; the file takes the input's
            // name with .log and holds only what was written while it was open.
            Assert.Empty(AnswerDialogs(() => log.Close(true)));
            Assert.Equal(new[] { "header", "line" }, File.ReadAllLines(Path.Combine(folder, "model.log")));
        }

        [Fact]
        public void TryParse_ReadsInvariantNumbers_ElseGivesTheDefault()
        {
            float value;
            Assert.True(Math0D.TryParse("1.5", 0, out value));
            Assert.Equal(1.5f, value);
            // A comma is not the invariant decimal separator, so parsing fails and the default of
            // 7 comes back.
            Assert.False(Math0D.TryParse("1,5", 7, out value));
            Assert.Equal(7f, value);
            // One of three parts took 10 s, so the two parts left take 20 s, written as h:mm:ss.
            Assert.Equal("0:00:20", Math0D.GetRemainingTime(1, 3, DateTime.Now.AddSeconds(-10)));
        }
    }
}
