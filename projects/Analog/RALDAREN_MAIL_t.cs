/// <summary>
/// Message envelope: source and destination addresses, length, checksum, and a payload that starts
/// empty.
/// </summary>
public class Raldaren_mail_t
{
    public RALDAREN_MAIL_ADDRESS_ENUM_t src;
    public RALDAREN_MAIL_ADDRESS_ENUM_t dest;
    public ushort length;
    public ushort checksum;
    public byte[] data = new byte[0];
}
