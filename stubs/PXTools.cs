// Stand-in for PXTools, the tools library shared by PuntoExe patterns: keeps the general settings.
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
    public static class GlobalConfigGeneral
    {
        public static XmlDocument Settings;

        public static void FromXml(XmlDocument settings)
        {
            Settings = settings;
        }
    }
}
