using System;
using System.Collections.Generic;

namespace MNet
{
    /// <summary>
    /// Content types of the files the download client asks for (player icons and voice clips),
    /// looked up by file extension. The extension may be given with or without its dot and in any
    /// case; an unknown one is sent as plain binary.
    /// </summary>
    public static class FileContentType
    {
        private static readonly Dictionary<string, string> mimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "png", "image/png" },
            { "jpg", "image/jpeg" },
            { "jpeg", "image/jpeg" },
            { "gif", "image/gif" },
            { "bmp", "image/bmp" },
            { "amr", "audio/amr" },
            { "mp3", "audio/mpeg" },
            { "wav", "audio/wav" },
            { "ogg", "audio/ogg" },
            { "txt", "text/plain" },
            { "json", "application/json" },
            { "xml", "text/xml" },
            { "zip", "application/zip" },
            { "7z", "application/x-7z-compressed" },
        };

        public const string DefaultType = "application/octet-stream";

        public static string GetMimeType(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return DefaultType;
            }
            string key = extension.TrimStart('.');
            string mime;
            if (mimeTypes.TryGetValue(key, out mime))
            {
                return mime;
            }
            return DefaultType;
        }
    }
}
