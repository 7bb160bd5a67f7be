using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    /// <summary>
    /// Release of DHI's DFS library that the program has loaded. Release 17 came out in 2019.
    /// </summary>
    public class DHI_Version
    {
        const int _releaseToYear = 2002;

        /// <summary>
        /// Year of the loaded release.
        /// </summary>
        public int getVersionNumber()
        {
            return typeof(Dfs2File).Assembly.GetName().Version.Major + _releaseToYear;
        }

        public string getInstallError(int release)
        {
            return "This tool needs release " + release + " (" + (release + _releaseToYear) + ") or later of DHI's DFS library." + System.Environment.NewLine
                + "The release found is from " + getVersionNumber() + ". Please install a newer one.";
        }
    }
}
