/// <summary>
/// Holds a fixed ten-byte state array, zero-filled when each instance is created.
/// </summary>
public class _ecg_app_lib_state_t
{
    public byte[] states = new byte[10];
}
