/*
 * Builds pack URIs for resources inside an assembly. The instance computes the base once and
 * caches it, while the static overload rebuilds it on each call.
 */
using System;
using System.IO.Packaging;
using System.Reflection;
using JetBrains.Annotations;

namespace valmebex.Helper
{
    /// <summary>
    /// Helper class to create path to resource.
    /// </summary>
    public sealed class PackUriHelper
    {
        /// <summary>
        /// Base path for project.
        /// </summary>
        public string BasePath { get; }

        public PackUriHelper(Assembly baseAssembly)
        {
            BasePath = createBaseName(baseAssembly);
        }

        [MustUseReturnValue]
        public Uri Create(string relativeFile = null)
        {
            // A null relativeFile concatenates as an empty string, so the result is the base URI
            // itself.
            return new Uri(BasePath + relativeFile);
        }

        [MustUseReturnValue]
        public static Uri Create(Assembly assembly, string relativeFile = null)
        {
            return new Uri(createBaseName(assembly) + relativeFile);
        }

        [MustUseReturnValue]
        private static string createBaseName(Assembly assembly)
        {
            return System.IO.Packaging.PackUriHelper.UriSchemePack + Uri.SchemeDelimiter + "application:,,,/" + assembly.GetName().Name + ";component/";
        }
    }
}
