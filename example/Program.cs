// Example host: does GeneXus's part in running a pattern template, rendering it to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

public static class Program
{
    // args: <template name> <instance.xml> <element path> <Transaction>=<Key>[,<Key>...] [settings.xml]
    public static int Main(string[] args)
    {
        // A null result, as for an unknown name, ends the run with exit code 1.
        ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance(args[0]);
        if (template == null)
        {
            Console.Error.WriteLine("Unknown template: " + args[0]);
            return 1;
        }
        KBModel model = new KBModel();
        // An argument such as Order=CustomerId,OrderId gives the transaction name Order and the
        // keys CustomerId then OrderId, in that order.
        string[] transaction = args[3].Split('=');
        // The transaction is registered under its name so that PXOAVInstance.Load can find it from
        // the instance XML's parentTransaction.
        model.Objects[transaction[0]] = new Transaction { Name = transaction[0], Model = model, PrimaryKey = new List<string>(transaction[1].Split(',')) };
        // The settings file is optional. It is stored under PXOAV, the key PXOAVSettings.Get looks
        // up, and without it Get falls back to an empty settings root.
        if (args.Length > 4)
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(args[4]);
            model.PatternSettings["PXOAV"] = settings;
        }
        PatternInstance instance = new PatternInstance { Model = model };
        instance.PatternPart.Xml = File.ReadAllText(args[1]);
        // The tests set these same two properties before rendering.
        template.PropertiesObject["Instance"] = instance;
        template.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = args[2] };
        template.RenderCode(Console.Out);
        return 0;
    }
}
