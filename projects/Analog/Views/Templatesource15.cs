/*
 * Declares an empty internal class whose constructor does nothing.
 */
namespace Analog.Views
{
    internal class Templatesource15
    {
        public Templatesource15()
        {

        }
    }
}
