// Stand-in for the Tekla Structures Open API: the open model's objects in one plain XML file in the
// model folder, which a person can read and write by hand. Each object is an element named by its
// class with its ID; a simple property is an attribute, any other a child element named by the
// property, with Kind where its class is not the property's; list items are elements named by
// their class; an object that is in the model is referred to by Ref="ID".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Tekla.Structures.Model
{
    internal static class ModelFile
    {
        public const string FileName = "model.xml";

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly Dictionary<string, Type> Types = typeof(ModelFile).Assembly.GetTypes()
            .Where(t => !t.IsNested && !t.IsAbstract).ToDictionary(t => t.Name);

        /// <summary>
        /// Model.CommitChanges in this stub calls this and so rewrites the whole model.xml in the
        /// model folder on every commit, unlike Tekla, where CommitChanges does not save the model
        /// to disk.
        /// </summary>
        public static void Save(Session session)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter xml = XmlWriter.Create(Path.Combine(session.Folder, FileName), settings))
            {
                xml.WriteStartElement("Model");
                foreach (ModelObject modelObject in session.Objects.Values)
                {
                    xml.WriteStartElement(modelObject.GetType().Name);
                    WriteContent(xml, modelObject, session);
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
        }

        public static void Load(Session session)
        {
            string path = Path.Combine(session.Folder, FileName);
            if (!File.Exists(path))
                return;
            XmlDocument document = new XmlDocument();
            document.Load(path);
            List<Action> links = new List<Action>();
            foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                ModelObject modelObject = (ModelObject)Activator.CreateInstance(Types[element.Name]);
                Fill(element, modelObject, session, links);
                session.Objects.Add(modelObject.Identifier.ID, modelObject);
                if (modelObject.Phase != null)
                    session.Phases[modelObject.Phase.PhaseNumber] = modelObject.Phase;
                session.LastId = Math.Max(session.LastId, modelObject.Identifier.ID);
            }
            foreach (Action link in links)
                link();
        }

        private static void WriteContent(XmlWriter xml, object value, Session session)
        {
            if (IsSimple(value.GetType()))
            {
                xml.WriteString(ToText(value));
                return;
            }
            IDictionary dictionary = value as IDictionary;
            if (dictionary != null)
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    xml.WriteStartElement("Item");
                    xml.WriteAttributeString("Key", ToText(entry.Key));
                    xml.WriteAttributeString("Value", ToText(entry.Value));
                    xml.WriteEndElement();
                }
                return;
            }
            IList list = value as IList;
            if (list != null)
            {
                foreach (object item in list)
                    WriteValue(xml, item.GetType().Name, item, item.GetType(), session);
                return;
            }
            List<PropertyInfo> properties = Properties(value.GetType());
            foreach (PropertyInfo property in properties.Where(p => IsSimple(p.PropertyType)))
            {
                object simple = property.GetValue(value);
                if (simple != null)
                    xml.WriteAttributeString(property.Name, ToText(simple));
            }
            foreach (PropertyInfo property in properties.Where(p => !IsSimple(p.PropertyType)))
            {
                object child = property.GetValue(value);
                if (child != null)
                    WriteValue(xml, property.Name, child, property.PropertyType, session);
            }
        }

        private static void WriteValue(XmlWriter xml, string name, object value, Type declared, Session session)
        {
            xml.WriteStartElement(name);
            ModelObject modelObject = value as ModelObject;
            if (modelObject != null && session.Contains(modelObject))
                xml.WriteAttributeString("Ref", ToText(modelObject.Identifier.ID));
            else
            {
                if (value.GetType() != declared)
                    xml.WriteAttributeString("Kind", value.GetType().Name);
                WriteContent(xml, value, session);
            }
            xml.WriteEndElement();
        }

        /// <summary>
        /// Reads one element as a value of the given type and hands it to assign; a reference is
        /// handed on only once every object of the file is loaded.
        /// </summary>
        private static void ReadValue(XmlElement element, Type type, Action<object> assign, Session session, List<Action> links)
        {
            if (element.HasAttribute("Ref"))
            {
                int id = int.Parse(element.GetAttribute("Ref"), CultureInfo.InvariantCulture);
                links.Add(() => assign(session.Objects[id]));
                return;
            }
            if (element.HasAttribute("Kind"))
                type = Types[element.GetAttribute("Kind")];
            if (IsSimple(type))
            {
                assign(Parse(element.InnerText, type));
                return;
            }
            object value = Activator.CreateInstance(type);
            Fill(element, value, session, links);
            assign(value);
        }

        private static void Fill(XmlElement element, object value, Session session, List<Action> links)
        {
            List<XmlElement> children = element.ChildNodes.OfType<XmlElement>().ToList();
            IDictionary dictionary = value as IDictionary;
            IList list = value as IList;
            if (dictionary != null)
            {
                foreach (XmlElement child in children)
                    dictionary[child.GetAttribute("Key")] = child.GetAttribute("Value");
            }
            else if (list != null)
            {
                Type itemType = value.GetType().IsGenericType ? value.GetType().GetGenericArguments()[0] : null;
                foreach (XmlElement child in children)
                {
                    Type type = itemType ?? Types[child.Name];
                    int index = list.Add(type.IsValueType ? Activator.CreateInstance(type) : null);
                    ReadValue(child, type, item => list[index] = item, session, links);
                }
            }
            else
            {
                foreach (XmlAttribute attribute in element.Attributes)
                {
                    PropertyInfo property = value.GetType().GetProperty(attribute.Name, Members);
                    if (property != null)
                        property.SetValue(value, Parse(attribute.Value, property.PropertyType));
                }
                foreach (XmlElement child in children)
                {
                    PropertyInfo property = value.GetType().GetProperty(child.Name, Members);
                    ReadValue(child, property.PropertyType, item => property.SetValue(value, item), session, links);
                }
            }
        }

        private static List<PropertyInfo> Properties(Type type)
        {
            return type.GetProperties(Members)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string);
        }

        private static string ToText(object value)
        {
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object Parse(string text, Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
