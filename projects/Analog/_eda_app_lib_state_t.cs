/// <summary>
/// Holds its own ten-byte state array, zero-filled when each instance is created.
/// </summary>
public class _eda_app_lib_state_t
{
    public byte[] states = new byte[10];
}
