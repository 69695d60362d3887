/*
 * Shapes for deserializing a JSON config-file list: a root holding a ConfigFields string and a
 * list of DCFGFile entries whose fields are all strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Analog.AWSCloud
{
    public class DCFGFile
    {
        public string FileName { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public string PartNum { get; set; }

        public string Author { get; set; }

        public string Date { get; set; }

        public string Rev { get; set; }

        public string RelNum { get; set; }

        public string IsInternal { get; set; }
    }

    /// <summary>
    /// With the default Json.NET settings, DCFGFile stays null when the JSON omits it.
    /// </summary>
    public class RootObject_ADPDConfigFileList
    {
        public string ConfigFields { get; set; }

        public List<DCFGFile> DCFGFile { get; set; }
    }
}
