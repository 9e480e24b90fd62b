/*
 * Build fills an in-memory document: each element argument becomes a new element, any sign is
 * stored in a StringSign extensible-storage field, and all the elements are selected in argument
 * order. Main runs the command on that document and prints the Result.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace UniversalEditor
{
    // Does Revit's part: each argument is a selected element, KIND or KIND:SIGN; --version N sets Revit's version.
    public static class Program
    {
        public static void Main(string[] args)
        {
            string message = "";
            Console.WriteLine(new CmdUniversalEditor().Execute(Build(args), ref message, new ElementSet()));
        }

        public static ExternalCommandData Build(string[] args)
        {
            UIApplication application = new UIApplication { ActiveUIDocument = new UIDocument(new Document()) };
            application.Application.VersionNumber = "2025";
            // In the stub, Create returns the schema already registered for this GUID, so Build
            // can run many times in one process.
            Schema schema = Schema.Create(new Guid("90d19492-556a-4d48-9e28-5458c35db11f"), "StringSign");
            List<ElementId> ids = new List<ElementId>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version")
                {
                    // The loop skips the value after --version, so it adds no element and takes no
                    // id.
                    application.Application.VersionNumber = args[++i];
                    continue;
                }
                // Splitting into at most two parts keeps later colons in the sign: "Element:a:b"
                // gives kind Element and sign "a:b".
                string[] parts = args[i].Split(':', 2);
                Element element = parts[0] switch
                {
                    "Group" => new Group(),
                    "Floor" => new Floor(),
                    "Wall" => new Wall(),
                    "FamilyInstance" => new FamilyInstance(),
                    "Element" => new Element(),
                    _ => throw new ArgumentException("unknown kind: " + parts[0])
                };
                if (parts.Length > 1)
                {
                    Entity entity = new Entity(schema);
                    entity.Set(schema.GetField("StringSign"), parts[1]);
                    element.SetEntity(entity);
                }
                // Ids follow the order of adds and start at 1, so "Floor:Ramp Floor Floor:Ramp"
                // yields ids 1, 2 and 3.
                ids.Add(application.ActiveUIDocument.Document.Add(element));
            }
            application.ActiveUIDocument.Selection.SetElementIds(ids);
            return new ExternalCommandData(application);
        }
    }
}
