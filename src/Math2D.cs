using System;
using System.Collections.Generic;

namespace EvnoMex
{
    /// <summary>
    /// Computations on a matrix float[nY, nX] (row j, column i), in which a cell equal to noData
    /// holds no data.
    /// </summary>
    public static class Math2D
    {
        /// <summary>
        /// Each data cell becomes the average of the data cells whose centres lie within
        /// searchRadius cells of it, itself included. avgType 0 is unweighted, 1 weighted by 1/r
        /// and 2 by 1/r^2, the cell itself taking r = centralCellRadius. With okNoDataOnly the data
        /// cells keep their values and each no-data cell gets the average of the data cells around
        /// it, or stays no data when there are none. nValues returns the most cells in one average
        /// and nMean the mean count over the cells averaged.
        /// </summary>
        public static float[,] Smoothing(float[,] values, int nY, int nX, float noData, float searchRadius, bool okNoDataOnly, int avgType, float centralCellRadius,
            ref int nValues, ref float nMean)
        {
            float[,] smoothed = new float[nY, nX];
            int nR = (int)Math.Floor(searchRadius);
            nValues = 0;
            double nSum = 0;
            int nAveraged = 0;
            for (int j = 0; j < nY; j++)
            {
                for (int i = 0; i < nX; i++)
                {
                    smoothed[j, i] = values[j, i];
                    // Normal mode averages around the data cells, okNoDataOnly around the no-data ones.
                    if (okNoDataOnly != (values[j, i] == noData))
                        continue;

                    double sumWeights = 0, sumValues = 0;
                    int nCells = 0;
                    for (int jj = Math.Max(0, j - nR); jj <= Math.Min(nY - 1, j + nR); jj++)
                    {
                        for (int ii = Math.Max(0, i - nR); ii <= Math.Min(nX - 1, i + nR); ii++)
                        {
                            double r = Math.Sqrt((ii - i) * (ii - i) + (jj - j) * (jj - j));
                            if (r > searchRadius || values[jj, ii] == noData)
                                continue;
                            if (r == 0)
                                r = centralCellRadius;
                            double weight = (avgType == 1) ? 1 / r : (avgType == 2) ? 1 / (r * r) : 1;
                            sumWeights += weight;
                            sumValues += weight * values[jj, ii];
                            nCells++;
                        }
                    }
                    if (nCells > 0)
                    {
                        smoothed[j, i] = (float)(sumValues / sumWeights);
                        nValues = Math.Max(nValues, nCells);
                        nSum += nCells;
                        nAveraged++;
                    }
                }
            }
            nMean = (nAveraged > 0) ? (float)(nSum / nAveraged) : 0;
            return smoothed;
        }

        /// <summary>
        /// {min, max, mean, standard deviation, median} of the data cells, or of the selected ones
        /// when selection has the grid's size. All are noData when no cell counts.
        /// </summary>
        public static float[] GetStats(float[,] values, int nY, int nX, float noData, bool[,] selection)
        {
            List<float> data = GetDataValues(values, nY, nX, noData, selection);
            if (data.Count == 0)
                return new float[] { noData, noData, noData, noData, noData };
            double mean = 0, variance = 0;
            foreach (float v in data)
                mean += v;
            mean /= data.Count;
            foreach (float v in data)
                variance += (v - mean) * (v - mean);
            variance /= data.Count;
            return new float[] { data[0], data[data.Count - 1], (float)mean, (float)Math.Sqrt(variance), GetPercentile(data, noData, 0.5f) };
        }

        public static float GetPercentile(float[,] values, float noData, float p)
        {
            return GetPercentile(GetDataValues(values, values.GetLength(0), values.GetLength(1), noData, null), noData, p);
        }

        /// <summary>
        /// The p-quantile (0 to 1) of the data cells, or of the selected ones when selection has the
        /// grid's size, taken linearly between the two nearest sorted values. noData when no cell
        /// counts.
        /// </summary>
        public static float GetPercentile(float[,] values, int nY, int nX, float noData, bool[,] selection, float p)
        {
            return GetPercentile(GetDataValues(values, nY, nX, noData, selection), noData, p);
        }

        static float GetPercentile(List<float> sorted, float noData, float p)
        {
            if (sorted.Count == 0)
                return noData;
            double position = p * (sorted.Count - 1);
            int k = (int)Math.Floor(position);
            if (k >= sorted.Count - 1)
                return sorted[sorted.Count - 1];
            return (float)(sorted[k] + (position - k) * (sorted[k + 1] - sorted[k]));
        }

        /// <summary>
        /// The sorted values of the data cells; only the selected ones when selection has the
        /// grid's size.
        /// </summary>
        static List<float> GetDataValues(float[,] values, int nY, int nX, float noData, bool[,] selection)
        {
            bool okSelection = (selection != null && selection.GetLength(0) == nY && selection.GetLength(1) == nX);
            List<float> data = new List<float>();
            for (int j = 0; j < nY; j++)
                for (int i = 0; i < nX; i++)
                    if (values[j, i] != noData && (!okSelection || selection[j, i]))
                        data.Add(values[j, i]);
            data.Sort();
            return data;
        }

        /// <summary>
        /// Values above higher become higher and values below lower become lower; no-data cells
        /// are left as they are. nCapped returns how many were raised to lower and nValues how
        /// many were lowered to higher.
        /// </summary>
        public static float[,] Capping(float[,] values, int nY, int nX, float noData, float lower, float higher, ref int nCapped, ref int nValues)
        {
            float[,] capped = new float[nY, nX];
            nCapped = 0;
            nValues = 0;
            for (int j = 0; j < nY; j++)
            {
                for (int i = 0; i < nX; i++)
                {
                    float v = values[j, i];
                    if (v != noData)
                    {
                        if (v > higher)
                        {
                            v = higher;
                            nValues++;
                        }
                        else if (v < lower)
                        {
                            v = lower;
                            nCapped++;
                        }
                    }
                    capped[j, i] = v;
                }
            }
            return capped;
        }
    }
}
