using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
    }
}
