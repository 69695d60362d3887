namespace MultiviewApp.Util
{
    // The enums the multiview view models use.

    /// <summary>The graphs' x axis (the settings' XAxisSelection): samples or seconds.</summary>
    public enum X_AXIS_STATUS
    {
        SAMPLES = 0,
        SECONDS = 1
    }
}

namespace MultiviewApp
{
    /// <summary>
    /// The SwO2 board's slot configuration: by its BOM id 1281 Config1, 1282 Config2 (the alternate, Panache,
    /// slot setup), any other Config3 (shown as Config1, the default).
    /// </summary>
    public enum SwO2Config
    {
        Config1,
        Config2,
        Config3,
        Default = Config1,
        SWO2_CONFIG = Config1,
        Alternate = Config2,
        Panache = Config2,
        FENRELIA_CONFIG = Config2
    }
}
