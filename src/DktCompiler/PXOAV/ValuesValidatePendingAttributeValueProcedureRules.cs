/*
 * Generates the Rules part of a procedure from a pattern instance. The caller first fills the
 * property table with the instance and its element. RenderCode then loads the instance and model
 * settings, resolves the element's XML node, and writes a parm rule. The rule's parameters are the
 * parent transaction's keys as variables, an identifier variable, &Show and &Load. The
 * configuration strings live in static fields, so the property setters change them for every
 * object of this class.
 */
using System;
using System.IO;
using Artech.Architecture.Common.Collections;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Compiler;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using Artech.TemplateEngine;
using Artech.Helper;
    
namespace Artech.TemplateEngine
{
	[Serializable]
    public class ValuesValidatePendingAttributeValueProcedureRules : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
    {
        /// <summary>
        /// Each object starts with its own table holding the four declared entries, and the typed
        /// properties below read and write it by key name.
        /// </summary>
        protected PropertyTable m_Properties = CreatePropertiesTable();
        private static string myDirectoryName = "P:\\Patterns\\PuntoExe\\5.0\\for XTilo\\DktCompiler\\PXOAV\\";
        public static string myLanguageString = "C#";
        public static string myDescription = "";
        public static string myTargetLanguage = "GX";
        #region Constructor
        public ValuesValidatePendingAttributeValueProcedureRules() : base()
        {
        }
        public virtual bool IsMainTemplate
        {
            get
            {
                return true;
            }
        }
        public virtual string DirectoryName
        {
            get
            {
                return myDirectoryName;
            }
            set
            {
                // Assigns the static field, so the new value is seen by every object of this
                // class, not only this one.
                myDirectoryName = value;
            }
        }
        public virtual string LanguageString
        {
            get
            {
                return myLanguageString;
            }
            set
            {
                myLanguageString = value;
            }
        }
        public virtual string Description
        {
            get
            {
                return myDescription;
            }
            set
            {
                myDescription = value;
            }
        }
        public virtual string TargetLanguage
        {
            get
            {
                return myTargetLanguage;
            }
            set
            {
                myTargetLanguage = value;
            }
        }
        #endregion
        public virtual Artech.Helper.PropertyTable PropertiesObject
        {
            get
            {
                return m_Properties;
            }
            set
            {
                m_Properties = value;
            }
        }
        [System.ComponentModel.Description("")]
        public virtual Artech.Architecture.Common.Objects.KBObject Object
        {
            // The explicit cast means a value of another type stored under this key makes the
            // getter throw InvalidCastException; null passes through as null.
            get { return (Artech.Architecture.Common.Objects.KBObject) m_Properties["Object"]; }
            set { m_Properties["Object"] = value; }
        }
        [System.ComponentModel.Description("")]
        public virtual Artech.Architecture.Common.Objects.KBObjectPart Part
        {
            get { return (Artech.Architecture.Common.Objects.KBObjectPart) m_Properties["Part"]; }
            set { m_Properties["Part"] = value; }
        }
        [System.ComponentModel.Description("")]
        public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance
        {
            get { return (Artech.Packages.Patterns.Objects.PatternInstance) m_Properties["Instance"]; }
            set { m_Properties["Instance"] = value; }
        }
        [System.ComponentModel.Description("")]
        public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
        {
            get { return (Artech.Packages.Patterns.Objects.PatternInstanceElement) m_Properties["Element"]; }
            set { m_Properties["Element"] = value; }
        }
        #region CreateEmptyPropertiesTable
        public virtual void CreateEmptyPropertiesTable()
        {
            // Replaces the table rather than clearing it, so any Object, Part, Instance or Element
            // assigned earlier is no longer reachable through the properties.
            m_Properties = CreatePropertiesTable();
        }
        #endregion
        #region RenderCode
        public virtual void RenderCode(TextWriter writer)
        {
            // Instance must already be set, because it is read here and again for its model and
            // pattern part; Element must also be set for the XPath lookup below.
            PuntoExe.Patterns.PXOAV.PXOAVInstance pi = PuntoExe.Patterns.PXOAV.PXOAVInstance.Load(this.Instance);
            PuntoExe.Patterns.PXOAV.PXOAVSettings pat_gral_settings = PuntoExe.Patterns.PXOAV.PXOAVSettings.Get(Instance.Model);
            // Both global configurations are loaded from the model settings before the Suffix
            // calls below read GlobalOAVConfig.Config, so this order must be kept.
            PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml(pat_gral_settings);
			PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(pat_gral_settings.ToXmlDocument());
            System.Xml.XmlDocument xmlInstance = Instance.PatternPart.ToXmlDocument();
            // Element.InternalPath is used as an XPath into the instance XML. The selected node,
            // which is null when nothing matches, goes into the parameter object whose
            // HasDefinitionId chooses the rule's second parameter.
            System.Xml.XmlNode xmlElement = xmlInstance.SelectSingleNode(Element.InternalPath);
            PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters op = new PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters(pi, xmlElement);
            Artech.Genexus.Common.Objects.Transaction tObj = pi.Values.ParentTransaction;
            string attributesPrefix = null, definitionAttributesPrefix = null, definitionIdName = null;

            // The prefixes are derived only when the instance has a definition. The definition id
            // name is built in two steps: first the attributes prefix gets the
            // DefinitionAttributes suffix, then that result gets the DefinitionId suffix.
            if (pi.Definition != null)
            {
                attributesPrefix = pi.Definition.AttributesPrefix;
                definitionAttributesPrefix = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("DefinitionAttributes", attributesPrefix);
                definitionIdName = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("DefinitionId", definitionAttributesPrefix);
            }
            // When op has no definition id, the written text is a Part of type Rules whose CDATA
            // source reads parm(<transaction key variables>, in:&OAVAttributeId, in: &Show, out:
            // &Load);
            this.Write(writer, @"<Part type=""");
            this.Write(writer, PartType.Rules);
            this.Write(writer, @""">
	<Source><![CDATA[parm(" + PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.ParmInTrnKeysAsVariables(tObj) + @", in:&" + ( op.HasDefinitionId ? definitionIdName : "OAVAttributeId" ) + @", in: &Show, out: &Load);]]>
	</Source> 
</Part>

");
        }
        #endregion
        #region DisposeDomain
        public virtual void DisposeDomain()
        {
        }
        #endregion
        #region CreatePropertiesTable
        /// <summary>
        /// Declares the four named, typed entries whose names the accessors use as keys; both the
        /// field initializer and CreateEmptyPropertiesTable build a fresh table through this
        /// method.
        /// </summary>
        private static PropertyTable CreatePropertiesTable()
        {
            PropertyTable loc_Properties = new PropertyTable();
            loc_Properties.Properties.Add(new PropertySpec("Object", typeof(Artech.Architecture.Common.Objects.KBObject), "", ""));
            loc_Properties.Properties.Add(new PropertySpec("Part", typeof(Artech.Architecture.Common.Objects.KBObjectPart), "", ""));
            loc_Properties.Properties.Add(new PropertySpec("Instance", typeof(Artech.Packages.Patterns.Objects.PatternInstance), "", ""));
            loc_Properties.Properties.Add(new PropertySpec("Element", typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement), "", ""));
            return loc_Properties;
        }
        #endregion
    }
}
