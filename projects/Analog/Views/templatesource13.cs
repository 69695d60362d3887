/*
 * Declares an internal class with only an empty parameterless constructor.
 */
namespace Analog.Views
{
    class Templatesource13
    {
        public Templatesource13()
        { }
    }
}
