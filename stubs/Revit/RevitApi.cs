// Stand-in for the Revit API (Revit is a CAD host and is not rebuilt): only what CmdUniversalEditor and
// examples/RevitHost use, with a document held in memory and extensible storage kept on its elements.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    public enum RegenerationOption { Manual }

    public enum JournalingMode { NoCommandData }

    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
        }
    }

    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
        }
    }

    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode)
        {
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; }

        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;

        // What Revit does when a transaction commits: hands its warnings to the handlers and keeps what they leave.
        public List<string> ProcessFailures(params string[] warnings)
        {
            FailuresProcessingEventArgs e = new FailuresProcessingEventArgs();
            e.Warnings.AddRange(warnings);
            FailuresProcessing?.Invoke(this, e);
            return e.Warnings;
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    /// <summary>
    /// Unlike Revit, whose FailuresProcessingEventArgs hands out a FailuresAccessor, these args
    /// carry the warnings as plain strings that handlers may remove.
    /// </summary>
    public class FailuresProcessingEventArgs : EventArgs
    {
        public List<string> Warnings { get; } = new List<string>();
    }
}

namespace Autodesk.Revit.DB
{
    public record ElementId(long Value)
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class ElementSet
    {
    }

    public class Element
    {
        private readonly List<Entity> _entities = new List<Entity>();

        public ElementId Id { get; internal set; }

        /// <summary>
        /// Settable here, whereas in Revit GroupId is read-only.
        /// </summary>
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        /// <summary>
        /// Gives null when the element has no entity of that schema, whereas Revit returns an
        /// invalid Entity.
        /// </summary>
        public Entity GetEntity(Schema schema)
        {
            return _entities.Find(e => e.Schema == schema);
        }

        /// <summary>
        /// Appends, so a second entity of the same schema is stored beside the first and GetEntity
        /// keeps finding the first; Revit instead replaces the element's entity for that schema.
        /// </summary>
        public void SetEntity(Entity entity)
        {
            _entities.Add(entity);
        }
    }

    public class Group : Element
    {
    }

    public class Floor : Element
    {
    }

    public class Wall : Element
    {
    }

    public class FamilyInstance : Element
    {
    }

    public class Document
    {
        private readonly List<Element> _elements = new List<Element>();

        public ElementId Add(Element element)
        {
            _elements.Add(element);
            element.Id = new ElementId(_elements.Count);
            return element.Id;
        }

        public Element GetElement(ElementId id)
        {
            return _elements.Find(e => e.Id == id);
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Schemas = new Dictionary<Guid, Schema>();
        private readonly List<Field> _fields = new List<Field>();

        public static Schema Create(Guid guid, params string[] fieldNames)
        {
            Schema schema = Lookup(guid);
            if (schema == null)
            {
                Schemas[guid] = schema = new Schema();
                Array.ForEach(fieldNames, name => schema._fields.Add(new Field { Name = name }));
            }
            return schema;
        }

        public static Schema Lookup(Guid guid)
        {
            Schemas.TryGetValue(guid, out Schema schema);
            return schema;
        }

        public Field GetField(string name)
        {
            return _fields.Find(f => f.Name == name);
        }
    }

    public class Field
    {
        public string Name { get; init; }
    }

    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Schema Schema { get; private set; }

        public T Get<T>(Field field)
        {
            return (T)_values[field.Name];
        }

        public void Set<T>(Field field, T value)
        {
            _values[field.Name] = value;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; private set; }
    }

    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }

        public Autodesk.Revit.ApplicationServices.Application Application { get; } = new Autodesk.Revit.ApplicationServices.Application();
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        public Selection Selection { get; } = new Selection();

        /// <summary>
        /// Does nothing in this stub, unlike Revit, which redraws the active view.
        /// </summary>
        public void RefreshActiveView()
        {
        }
    }

    public class Selection
    {
        private List<ElementId> _ids = new List<ElementId>();

        public List<ElementId> GetElementIds()
        {
            return new List<ElementId>(_ids);
        }

        public void SetElementIds(ICollection<ElementId> ids)
        {
            _ids = new List<ElementId>(ids);
        }
    }
}
