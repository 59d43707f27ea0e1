/*
 * Reads a pattern instance's XML into a small object model: the parent transaction from
 * instance/values and, when present, the attribute prefix from instance/definition. Also gets the
 * pattern's settings document from the model, with an empty settings root when none is stored, so
 * GlobalOAVConfig.FromXml always has a document to query.
 */
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXOAV
{
    public class PXOAVInstance
    {
        public PXOAVValues Values;
        public PXOAVDefinition Definition;

        public static PXOAVInstance Load(PatternInstance instance)
        {
            XmlDocument document = instance.PatternPart.ToXmlDocument();
            // The values element must exist, because a null here fails at GetAttribute below.
            XmlElement values = (XmlElement)document.SelectSingleNode("instance/values");
            XmlElement definition = (XmlElement)document.SelectSingleNode("instance/definition");
            PXOAVInstance pi = new PXOAVInstance();
            pi.Values = new PXOAVValues();
            // The name is looked up in Model.Objects, so the host must register the transaction
            // under that name first, as Program and the tests do for Order.
            pi.Values.ParentTransaction = (Transaction)instance.Model.Objects[values.GetAttribute("parentTransaction")];
            // Without a definition element, Definition stays null, which makes DktOAVParameters
            // turn HasDefinitionId off.
            if (definition != null)
            {
                pi.Definition = new PXOAVDefinition();
                // A missing attribute gives an empty string from XmlElement.GetAttribute, not
                // null.
                pi.Definition.AttributesPrefix = definition.GetAttribute("attributesPrefix");
            }
            return pi;
        }
    }

    public class PXOAVValues
    {
        public Transaction ParentTransaction;
    }

    public class PXOAVDefinition
    {
        public string AttributesPrefix;
    }

    public class PXOAVSettings
    {
        private XmlDocument m_Document;

        public static PXOAVSettings Get(KBModel model)
        {
            PXOAVSettings settings = new PXOAVSettings();
            // On a miss, TryGetValue sets the out field to null, and it is replaced just below.
            if (!model.PatternSettings.TryGetValue("PXOAV", out settings.m_Document))
            {
                settings.m_Document = new XmlDocument();
                settings.m_Document.LoadXml("<settings/>");
            }
            return settings;
        }

        public XmlDocument ToXmlDocument()
        {
            return m_Document;
        }
    }
}
