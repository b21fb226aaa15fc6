/*
 * Holds a sub-package's description and value as two settable strings.
 */
using WELMEVEXDAL;

namespace RALLETRO
{
    public class SubPackages
    {
        public string Description { get; set; }

        public string Value { get; set; }
    }
}
