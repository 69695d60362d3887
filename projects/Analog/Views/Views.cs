/*
 * Serves as the import target that ViewsMEFHandler composes, receiving every exported
 * IViewsInterface found in the plugin catalog.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.Generic;
using System.Windows.Forms;
using Analog.Generic;
using Analog.Register;

namespace Analog.Views
{
    public class Views
    {
        /// <summary>
        /// View to load v2, generic
        /// </summary>
        [ImportMany]
        public IEnumerable<IViewsInterface> View { get; set; }
    }
}
