// Stand-in for the GeneXus SDK (Artech.*): only the members that the template and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Artech.Architecture.Common.Collections { }
namespace Artech.Packages.Patterns.Compiler { }

namespace Artech.Architecture.Common.Objects
{
    public class KBModel
    {
        public Dictionary<string, KBObject> Objects = new Dictionary<string, KBObject>();
        public Dictionary<string, XmlDocument> PatternSettings = new Dictionary<string, XmlDocument>();
    }

    public class KBObject
    {
        public string Name { get; set; }
        public KBModel Model { get; set; }
    }

    public class KBObjectPart
    {
    }
}

namespace Artech.Genexus.Common
{
    public static class PartType
    {
        public static readonly Guid Rules = new Guid("9b0a32a3-de6d-4be1-a4dd-1b85d3741534");
    }
}

namespace Artech.Genexus.Common.Objects
{
    public class Transaction : Artech.Architecture.Common.Objects.KBObject
    {
        public List<string> PrimaryKey = new List<string>();
    }
}

namespace Artech.Packages.Patterns.Objects
{
    public class PatternInstance : Artech.Architecture.Common.Objects.KBObject
    {
        public PatternInstancePart PatternPart = new PatternInstancePart();
    }

    public class PatternInstancePart
    {
        public string Xml;

        public XmlDocument ToXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(Xml);
            return document;
        }
    }

    public class PatternInstanceElement
    {
        public string InternalPath { get; set; }
    }
}

namespace Artech.Helper
{
    public class PropertyTable
    {
        public List<PropertySpec> Properties = new List<PropertySpec>();
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object value;
                m_Values.TryGetValue(name, out value);
                return value;
            }
            set { m_Values[name] = value; }
        }
    }

    public class PropertySpec
    {
        public PropertySpec(string name, Type type, string category, string description)
        {
        }
    }
}

namespace Artech.TemplateEngine
{
    public class Template
    {
        public void Write(TextWriter writer, object value)
        {
            writer.Write(value);
        }
    }

    public interface ITemplateInterface
    {
        Artech.Helper.PropertyTable PropertiesObject { get; set; }
        void RenderCode(TextWriter writer);
    }

    public interface ITemplateInfoInterface { }
    public interface IMainTemplateInterface { }
}
