/*
 * Exposes fixed version strings through a shared instance created once by a static initializer.
 * AppVerMajor returns the three-part version constant, while AppVerBeta and AppVerPreview both
 * return appVerBuild. Dispose holds no resources, so disposing the shared instance only suppresses
 * finalization and leaves it usable.
 */
using System;

namespace Analog.Generic
{
    /// <summary>
    /// Class to provide the application version information
    /// </summary>
    public class VersionManager : IDisposable
    {
        private static readonly VersionManager m_instance = new VersionManager();

       /// <summary>
       /// As a public const, this value is copied into every assembly compiled against it, so
       /// changing it requires those assemblies to be rebuilt.
       /// </summary>
       public const string appVerMajor = "3.5.0";
        private const string appVerMinor = "0";
        private const string appVerBuild = "0";
        public string AppVerMajor
        {
            get
            {
                return appVerMajor;
            }
        }

        public string AppVerBeta
        {
            get
            {
                return appVerBuild;
            }
        }

        public string AppVerPreview
        {
            get
            {
                return appVerBuild;
            }
        }

        public static VersionManager Instance
        {
            get
            {
                return m_instance;
            }
        }

	//Empty constructor
        public VersionManager()
        {

        }

	//Required to implement IDisposable
        protected virtual void Dispose(Boolean disposing)
        {

        }

        /// <summary>
        /// to implement IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
