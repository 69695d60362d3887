/*
 * Declares two block indices whose values follow declaration order.
 */
namespace Analog.NetworkTransferClass
{
    public enum DCB_BLOCK_IDX
    {
        /// <summary>
        /// Implicitly 0, next member 1; reordering changes both values.
        /// </summary>
        DCB_TEMPERATURE,
        DCB_TEMPERATURE_CORRECTION,
    }
}
