/*
 * Runs the template through the same steps as the example host, with a fixed Order transaction
 * keyed by CustomerId then OrderId, and checks the rendered rules part. The cases cover a
 * definition with hasDefinitionId true, the two ways HasDefinitionId becomes false, and a settings
 * suffix that renames the definition id variable.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;
using Xunit;

public class TemplateTests
{
    private const string Definition = "<definition attributesPrefix=\"Prd\"/>";

    // Does the host's part, as example/Program.cs does, for the transaction Order with keys CustomerId, OrderId.
    private static string Render(string values, string definition, string settings)
    {
        KBModel model = new KBModel();
        model.Objects["Order"] = new Transaction { Name = "Order", Model = model, PrimaryKey = new List<string> { "CustomerId", "OrderId" } };
        if (settings != null)
        {
            model.PatternSettings["PXOAV"] = new XmlDocument();
            model.PatternSettings["PXOAV"].LoadXml(settings);
        }
        PatternInstance instance = new PatternInstance { Model = model };
        // The values argument is spliced into the values tag as extra attributes, so it begins
        // with a space. An empty definition leaves out the definition element, so Definition is
        // null.
        instance.PatternPart.Xml = "<instance><values parentTransaction=\"Order\"" + values + "/>" + definition + "</instance>";
        ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance("ValuesValidatePendingAttributeValueProcedureRules");
        template.PropertiesObject["Instance"] = instance;
        template.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = "instance/values" };
        StringWriter writer = new StringWriter();
        template.RenderCode(writer);
        return writer.ToString();
    }

    [Fact]
    public void UnknownTemplateNameGivesNull()
    {
        Assert.Null(TemplatesClassesFactory.GetTemplateInstance("ValuesValidatePendingAttributeValue"));
    }

    [Fact]
    public void RendersRulesPartWithKeysAndDefinitionId()
    {
        // The keys appear in list order, then the prefix Prd joined with Attribute and the default
        // Id suffix. Assert.Equal compares exactly, so the newline characters, tabs and the space
        // after the Source end tag must all match.
        Assert.Equal("<Part type=\"" + PartType.Rules + "\">\n\t<Source><![CDATA[parm(in:&CustomerId, in:&OrderId, in:&PrdAttributeId, in: &Show, out: &Load);]]>\n\t</Source> \n</Part>\n\n",
            Render(" hasDefinitionId=\"True\"", Definition, null));
    }

    [Theory]
    [InlineData(" hasDefinitionId=\"True\"", "")]
    [InlineData(" hasDefinitionId=\"False\"", Definition)]
    public void WithoutDefinitionIdUsesOAVAttributeId(string values, string definition)
    {
        Assert.Contains("in:&OrderId, in:&OAVAttributeId, in: &Show", Render(values, definition, null));
    }

    [Fact]
    public void SettingsSuffixNamesTheVariable()
    {
        // The DefinitionId suffix Code replaces the default Id, which turns PrdAttributeId into
        // PrdAttributeCode.
        Assert.Contains("in:&PrdAttributeCode,", Render("", Definition, "<settings><suffix name=\"DefinitionId\" value=\"Code\"/></settings>"));
    }
}
