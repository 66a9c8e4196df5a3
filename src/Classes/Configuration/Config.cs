using System;
using System.IO;

namespace LC.Classes.Configuration
{
    /// <summary>
    /// Settings kept in a file beside the program, so that they outlive it.
    /// </summary>
    public static class Config
    {
        static readonly string SkinnameFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skinname.txt");

        /// <summary>The active skin's name; null while no skin has been chosen.</summary>
        public static string Skinname
        {
            get { return File.Exists(SkinnameFile) ? File.ReadAllText(SkinnameFile) : null; }
            set { File.WriteAllText(SkinnameFile, value); }
        }
    }
}
