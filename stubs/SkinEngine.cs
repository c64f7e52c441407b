// Stand-in for Sunisoft.IrisSkin's SkinEngine, a third-party skinning component that no
// registry serves. It holds the properties FormMain's designer code sets and skins nothing.
using System.ComponentModel;
using System.IO;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine(Component owner)
        {
        }

        public string SerialNumber { get; set; }

        public bool SkinDialogs { get; set; }

        public string SkinFile { get; set; }

        public Stream SkinStreamMain { get; set; }
    }
}
