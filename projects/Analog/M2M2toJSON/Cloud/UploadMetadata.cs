/*
 * Plain mutable record of a participant's details tied to a device, stored through LiteDB. Age,
 * Weight and Height are free-form strings with no parsing, units or range checks. Each property
 * reads and writes its backing field directly.
 */
using LiteDB;

namespace M2M2toJSON.Cloud
{
    public class UploadMetadata
    {
        private string _ParticipantID;
        private string _DeviceID;
        private string _Age;
        private string _Weight;
        private string _Height;
        private Gender _e_gender;
        /// <summary>
        /// LiteDB uses this property as the document _id, so saving two records with the same
        /// participant ID targets one document.
        /// </summary>
        [BsonId]
        public string Participant_ID
        {
            get { return _ParticipantID; }
            set { _ParticipantID = value; }
        }
        public string Device_ID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }
        public string Age
        {
            get { return _Age; }
            set { _Age = value; }
        }
        public string Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        public string Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public Gender e_gender
        {
            get { return _e_gender; }
            set { _e_gender = value; }
        }
        /// <summary>
        /// NONE is the last member, so an unset e_gender reads as MALE (value 0), not NONE.
        /// </summary>
        public enum Gender
        {
            MALE,
            FEMALE,
            NONE
        }
    }
}
