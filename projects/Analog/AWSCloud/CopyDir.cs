using System.IO;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Copies a folder with its files and subfolders, as ToolUpdateManager needs for the SoftwareUpdater folder.
    /// </summary>
    public static class CopyDir
    {
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            Directory.CreateDirectory(targetDirectory);
            foreach (string file in Directory.GetFiles(sourceDirectory))
            {
                File.Copy(file, Path.Combine(targetDirectory, Path.GetFileName(file)), true);
            }
            foreach (string directory in Directory.GetDirectories(sourceDirectory))
            {
                Copy(directory, Path.Combine(targetDirectory, Path.GetFileName(directory)));
            }
        }
    }
}
