/*
 * Holds one eFuse record as four strings (address, name, value, register name), each starting
 * empty rather than null.
 */
namespace HighLevelADPD
{
    public class EfuseInfoClass
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string RegName { get; set; }

        public EfuseInfoClass()
        {
            Address = string.Empty;
            Name = string.Empty;
            RegName = string.Empty;
            Value = string.Empty;
        }
    }
}
