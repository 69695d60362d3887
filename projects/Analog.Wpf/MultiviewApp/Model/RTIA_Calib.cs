/*
 * Holds an expected value and its result as a pair of strings.
 */
namespace MultiviewApp.Model
{
    public class RTIA_Calib
    {
        public string Expected { get; set; }
        public string Result { get; set; }
    }
}
