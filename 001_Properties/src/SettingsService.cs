/*
 * Stores AppSettings as indented JSON in a file one folder above the executable's folder.
 * LoadOrCreate is the only reader. It creates the file with defaults when absent and strips //
 * line comments before deserializing. On any failure it tries to copy the bad file aside, then
 * writes defaults over it. Save serializes with the same options and writes non-ASCII text
 * unescaped.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxnoRia
{
    public static class SettingsService
    {
        /// <summary>
        /// For example, a base directory of C:\App\bin\ is trimmed to C:\App\bin, whose parent
        /// C:\App holds the file. At a drive root GetParent returns null, and the root itself is
        /// used.
        /// </summary>
        private static string ParentDir
        {
            get
            {
                // BaseDirectory ayraçla biter: ayraçsız yolun üst klasörü alınır
                string dir = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
                return Directory.GetParent(dir)?.FullName ?? dir;
            }
        }

        public static string FilePath => Path.Combine(ParentDir, "ayarlar.json");

        /// <summary>
        /// Never writes null properties too, unless a property's own JsonIgnore attribute says
        /// otherwise. No naming policy is set, so JSON keys are the property names as written, and
        /// matching on read is case-sensitive.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new()
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.Never,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        /// <summary>
        /// Scans character by character and keeps inString across lines. A backslash inside a
        /// string toggles escapeNext so an escaped quote does not end the string, and a // outside
        /// strings drops the rest of that line. Each line is written back with a newline, so the
        /// line count is kept.
        /// </summary>
        private static string StripLineComments(string s)
        {
            // "//..." satır yorumlarını kaldırır. String içindeki // yanlış tespit edilmesin diye basit bir durum yönetimi yapar.
            bool inString = false;
            bool escapeNext = false;

            using var reader = new StringReader(s);
            using var writer = new StringWriter();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var outLine = new StringBuilder();

                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];

                    if (c == '\\' && inString)
                    {
                        // çıkış karakteri toggle
                        escapeNext = !escapeNext;
                        outLine.Append(c);
                        continue;
                    }

                    if (c == '"' && !escapeNext)
                    {
                        inString = !inString;
                        escapeNext = false;
                        outLine.Append(c);
                        continue;
                    }

                    // string içinde değilsek ve // görünürse satır bitti
                    if (!inString && c == '/' && i + 1 < line.Length && line[i + 1] == '/')
                    {
                        break;
                    }

                    escapeNext = false;
                    outLine.Append(c);
                }

                writer.WriteLine(outLine.ToString());
            }

            return writer.ToString();
        }

        public static AppSettings LoadOrCreate()
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    var s = new AppSettings();
                    Save(s);
                    return s;
                }

                var raw = File.ReadAllText(FilePath);

                // ayarlar.json içine yorum satırları konsa bile patlamasın:
                var jsonOnly = StripLineComments(raw);

                var settings = JsonSerializer.Deserialize<AppSettings>(jsonOnly, _jsonOptions);
                // A JSON null literal deserializes to null. Defaults are then returned without
                // being written.
                return settings ?? new AppSettings();
            }
            catch
            {
                // bozuksa: yedek al, sonra default ile devam et
                try
                {
                    // The copy refuses to overwrite, so an existing backup with the same
                    // second-resolution name makes it fail. That failure is ignored, and defaults
                    // are saved anyway.
                    var bak = FilePath + ".corrupt_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    File.Copy(FilePath, bak, overwrite: false);
                }
                catch { }

                var s = new AppSettings();
                Save(s);
                return s;
            }
        }

        public static void Save(AppSettings settings)
        {
            var json = JsonSerializer.Serialize(settings, _jsonOptions);
            // Overwrites the whole file. Exceptions propagate to the caller, which for the form is
            // the save button's message box.
            File.WriteAllText(FilePath, json);
        }
    }
}
