using System;

namespace Elneto.Utilities
{
    /// <summary>
    /// Where the installation lies, as the INSITE_PATH environment variable gives it.
    /// </summary>
    public static class ElnetoUtils
    {
        public static string GetInsitePath()
        {
            return Environment.GetEnvironmentVariable("INSITE_PATH");
        }
    }
}
