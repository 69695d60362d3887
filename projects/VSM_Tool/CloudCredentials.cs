/*
 * Holds a named cloud login and upload option as a LiteDB document.
 */
using LiteDB;

namespace VSM_Tool
{
    class cloudcredentials
    {
        public enum cloud_upload_option
        {
            VSM,
            WEB,
            NONE
        }

        /// <summary>
        /// Name is the document key, so names must be unique.
        /// </summary>
        [BsonId]
        public string Name { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public cloud_upload_option e_cloud_option { get; set; }
    }
}
