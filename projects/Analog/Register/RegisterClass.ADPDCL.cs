namespace Analog.Register
{
    public sealed partial class RegisterClass
    {
        /// <summary>The register view refresh as the ADPDCL view calls it (the other callers pass true).</summary>
        public void UpdateRegisterView(string viewname)
        {
            UpdateRegisterView(viewname, true);
        }
    }
}
