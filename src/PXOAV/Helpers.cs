/*
 * Holds the suffix table and the parameter flag that shape the parm rule's variable names, and
 * builds the list of key variables for a transaction. Config is a static field set only by
 * FromXml, so FromXml must run before any Suffix call.
 */
using System.Collections.Generic;
using System.Xml;
using Artech.Genexus.Common.Objects;

namespace PuntoExe.Patterns.PXOAV.Helpers
{
    public class GlobalOAVConfig
    {
        public static GlobalOAVConfig Config;
        private Dictionary<string, string> m_Suffixes = new Dictionary<string, string>();

        /// <summary>
        /// The defaults are DefinitionAttributes to Attribute and DefinitionId to Id. Each
        /// settings/suffix element then overrides or adds an entry by name, and a later duplicate
        /// wins; for example, name DefinitionId with value Code makes Suffix("DefinitionId", "Prd")
        /// give PrdCode.
        /// </summary>
        public static void FromXml(PXOAVSettings settings)
        {
            Config = new GlobalOAVConfig();
            Config.m_Suffixes["DefinitionAttributes"] = "Attribute";
            Config.m_Suffixes["DefinitionId"] = "Id";
            foreach (XmlElement suffix in settings.ToXmlDocument().SelectNodes("settings/suffix"))
            {
                Config.m_Suffixes[suffix.GetAttribute("name")] = suffix.GetAttribute("value");
            }
        }

        public string Suffix(string name, string prefix)
        {
            // A name absent from the table throws KeyNotFoundException.
            return prefix + m_Suffixes[name];
        }
    }

    public class DktOAVParameters
    {
        public bool HasDefinitionId;

        public DktOAVParameters(PXOAVInstance instance, XmlNode element)
        {
            XmlAttribute hasDefinitionId = element.Attributes["hasDefinitionId"];
            // True only when the instance has a definition and the attribute is missing or parses
            // as true; bool.Parse ignores case and throws on other text.
            HasDefinitionId = instance.Definition != null && (hasDefinitionId == null || bool.Parse(hasDefinitionId.Value));
        }
    }

    public static class GlobalOAV
    {
        public static string ParmInTrnKeysAsVariables(Transaction transaction)
        {
            // Keys CustomerId, OrderId give "in:&CustomerId, in:&OrderId", in list order.
            return "in:&" + string.Join(", in:&", transaction.PrimaryKey);
        }
    }
}
