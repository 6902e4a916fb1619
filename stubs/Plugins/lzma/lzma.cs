// Stand-in for the lzma (LZMA/7-Zip) native plug-in for Unity: 7z extraction done by SharpCompress.
using System;
using System.IO;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Readers;

public class lzma
{
    /// <summary>How many files the running or last extraction has written (read by progress bars).</summary>
    public static int filesExtracted;

    /// <summary>
    /// Extracts the 7z archive at <paramref name="filePath"/> into <paramref name="exctractionPath"/>, creating folders.
    /// With <paramref name="fullPaths"/> false every file goes straight into the folder under its own name.
    /// <paramref name="entry"/>, when given, extracts only the entry of that name.
    /// Returns 1 on success, -1 when the archive is missing, -2 when it cannot be read as 7z,
    /// -3 when a file cannot be written, -4 when the named entry is not in the archive.
    /// </summary>
    public static int doDecompress7zip(string filePath, string exctractionPath, bool progress = false, bool fullPaths = true, string entry = null)
    {
        filesExtracted = 0;
        if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return -1;
        string root;
        try
        {
            root = Path.GetFullPath(string.IsNullOrEmpty(exctractionPath) ? "." : exctractionPath);
            Directory.CreateDirectory(root);
        }
        catch (Exception) { return -3; }

        bool found = entry == null;
        try
        {
            using (var archive = SevenZipArchive.Open(filePath, new ReaderOptions()))
            using (IReader reader = archive.ExtractAllEntries())
            {
                while (reader.MoveToNextEntry())
                {
                    var e = reader.Entry;
                    string key = (e.Key ?? "").Replace('\\', '/');
                    if (entry != null && key != entry.Replace('\\', '/')) continue;
                    found = true;
                    string rel = fullPaths ? key : Path.GetFileName(key.TrimEnd('/'));
                    if (rel.Length == 0) continue;
                    string dest = Path.GetFullPath(Path.Combine(root, rel));
                    // Entries that would land outside the folder are refused.
                    if (!dest.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                        return -3;
                    if (e.IsDirectory)
                    {
                        if (fullPaths) Directory.CreateDirectory(dest);
                        continue;
                    }
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(dest));
                        using (var output = File.Create(dest)) reader.WriteEntryTo(output);
                    }
                    catch (IOException) { return -3; }
                    catch (UnauthorizedAccessException) { return -3; }
                    filesExtracted++;
                }
            }
        }
        catch (Exception) { return -2; }
        return found ? 1 : -4;
    }
}
