/*
 * Holds a static lock object and a static instance field, initially null, for SlotSelection.
 */
namespace Analog.Views
{
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {
        private static readonly object padlock = new object();
        private static SlotSelection m_instance = null;

    }
}
