/*
 * Receives, through MEF's ImportMany, every exported bridge implementation found when the handler
 * composes its catalog.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Analog.Generic;

namespace Analog.ASICBridge
{
    public class Bridges
    {
        [ImportMany]
        public IEnumerable<IASICBridgeInterface> Bridge { get; set; }
    };
}
