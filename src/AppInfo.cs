/*
 * Each getter asks the assembly for one attribute on every call, and only the Assembly reference
 * itself is kept.
 */
using System;
using System.Reflection;

namespace DL_Logger
{
    /// <summary>
    /// The program's title, product, version, copyright and build date, read from the assembly's
    /// attributes (set in DL_Logger.csproj).
    /// </summary>
    static class AppInfo
    {
        static Assembly assembly = typeof(AppInfo).Assembly;

        public static string AssemblyTitle
        {
            get { return assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title; }
        }

        public static string AssemblyProduct
        {
            get { return assembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        public static string AssemblyVersion
        {
            // This comes from the assembly name, not from an attribute, and prints all four parts,
            // for example 1.2.0.0.
            get { return assembly.GetName().Version.ToString(); }
        }

        public static string AssemblyCopyright
        {
            get { return assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright; }
        }

        public static string AssemblyBuildDate
        {
            get
            {
                // The key must match BuildDate exactly, case included; the first such entry wins,
                // and when there is none the result is an empty string.
                foreach (AssemblyMetadataAttribute a in assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
                    if (a.Key == "BuildDate") return a.Value;
                return "";
            }
        }
    }
}
