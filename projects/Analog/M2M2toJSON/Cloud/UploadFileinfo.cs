/*
 * Plain mutable record for one uploaded file: its ID, a SHA-256 value, an S3 object key, the
 * upload time and the upload option used. Each property reads and writes its backing field with no
 * checks, so nulls and a default DateTime are kept as given.
 */
using LiteDB;
using System;

namespace M2M2toJSON.Cloud
{
    public class UploadFileinfo
    {
        private string _fileId;
        private string _SHA_256;
        private string _S3_objectkey;
        private DateTime _time_of_upload;
        private DB_upload_option _e_upload_option;
        public string FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        public string SHA_256
        {
            get { return _SHA_256; }
            set { _SHA_256 = value; }
        }
        public string S3_objectkey
        {
            get { return _S3_objectkey; }
            set { _S3_objectkey = value; }
        }

        public DateTime time_of_upload
        {
            get { return _time_of_upload; }
            set { _time_of_upload = value; }
        }
        
        public DB_upload_option e_upload_option
        {
            get { return _e_upload_option; }
            set { _e_upload_option = value; }
        }

        /// <summary>
        /// NONE is the last member, so an unset e_upload_option reads as VSM (value 0), not NONE.
        /// </summary>
        public enum DB_upload_option
        {
            VSM,
            WEB,
            NONE
        }
    }
}
