/*
 * Holds a named set of marker icons and moves it to and from XML. The collection keeps a
 * string-keyed dictionary of iLightMarkerIcon values and reads or writes them as item elements,
 * handing each icon to iLightMarkerIconSerializeWrapper through XmlSerializer.
 * iLightMarkerCollectionSerializeWrapper wraps a collection for IXmlSerializable callers. On write
 * it records the runtime type in a Type attribute, and on read it uses that attribute to pick and
 * create the subclass before passing the reader on. Equality and hashing on both classes follow
 * the dictionary's contents rather than references.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GMap.Net.Extensions.Markers
{
	public class iLightMarkerCollection
	{

        public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

        #region Items
        /// <summary>
        /// Hidden from designer serialization, so the contents travel only through ReadXml and
        /// WriteXml; subclasses may replace the dictionary through the protected setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<string, iLightMarkerIcon> Items
        { get; protected set; }

        #endregion
        #region Lifetime

        public iLightMarkerCollection()
        {
            Items = new Dictionary<string, iLightMarkerIcon>();
        }

        #endregion
        #region Load/Save

        /// <summary>
        /// Expects the reader on the collection's own start element. Each child is read as an item
        /// element with a name attribute and one serialized icon wrapper inside, and is added under
        /// that name; a repeated or missing name makes Dictionary.Add throw.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof(iLightMarkerIconSerializeWrapper));

            // IsEmptyElement must be read before Read() moves off the element; a self-closing
            // collection has no end tag, so returning here avoids a ReadEndElement with nothing to
            // match.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;

            // MoveToContent steps over whitespace (the settings file is indented), so each item is
            // read on its own start tag.
            while (reader.MoveToContent() != XmlNodeType.EndElement)
            {
                string key = reader.GetAttribute("name");

                reader.ReadStartElement("item");

                // The double cast goes through the wrapper's explicit operator to reach the icon
                // it holds; an icon written by Id comes back as the shared cached instance.
                iLightMarkerIcon value = (iLightMarkerIcon)(iLightMarkerIconSerializeWrapper)valueSerializer.Deserialize(reader);

                Items.Add(key, value);
                reader.ReadEndElement();

                reader.MoveToContent();
            }
            // Consumes the collection's own end tag, leaving the reader on whatever follows it.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the item children, because the caller owns the enclosing element. Items come
        /// out in the dictionary's enumeration order, each with its key in the name attribute and
        /// the icon wrapper's element inside.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof(iLightMarkerIconSerializeWrapper));

            foreach (string key in Items.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("name", key);

                iLightMarkerIcon value = Items[key];
                valueSerializer.Serialize(writer, (iLightMarkerIconSerializeWrapper)value);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Both null or the same reference count as equal. Otherwise the counts must match and
        /// every key of first must be found in second with an equal value; values use the default
        /// comparer, so icons compare through iLightMarkerIcon.Equals.
        /// </summary>
        public static bool DictionaryEqual<TKey, TValue>(IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == second) return true;
            if ((first == null) || (second == null)) return false;
            if (first.Count != second.Count) return false;

            var valueComparer = EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                TValue secondValue;
                if (!second.TryGetValue(kvp.Key, out secondValue)) return false;
                if (!valueComparer.Equals(kvp.Value, secondValue)) return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            var value = obj as iLightMarkerCollection;
            return (value != null) && (DictionaryEqual<string,iLightMarkerIcon>(this.Items, value.Items));
        }

        /// <summary>
        /// Per-entry hashes are added, so the result does not depend on enumeration order, in line
        /// with DictionaryEqual, which also ignores order.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 4254571;
            foreach (var key in Items.Keys)
            {
                hashCode += key.GetHashCode() + Items[key].GetHashCode();
            }
            return hashCode;
        }

        #endregion
    }

    public sealed class iLightMarkerCollectionSerializeWrapper : IXmlSerializable
    {

        public iLightMarkerCollection Instance
        { get; set; }

        #region Lifetime

        public iLightMarkerCollectionSerializeWrapper(iLightMarkerCollection instance)
        {
            Instance = instance;
        }

        public iLightMarkerCollectionSerializeWrapper()
        {
        }

        #endregion
        #region IXmlSerializable overrides

        public System.Xml.Schema.XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            string typeName = reader.GetAttribute("Type");
            Type type = null;
            // When the attribute is absent or Type.GetType cannot resolve it, type stays null and
            // the fallback below applies.
            if (typeName != null) type = Type.GetType(typeName);
            if (type == null) type = typeof(iLightMapDeviceMarkerCollection); // Fallback

            // IsSubclassOf is false when a type is compared with itself, so only types derived
            // from iLightMarkerCollection pass and the base class itself is rejected.
            if (!type.IsSubclassOf(typeof(iLightMarkerCollection)))
                throw new Exception(string.Format("Invalid setting type {0}", type.Name));

            // Activator.CreateInstance needs a public parameterless constructor on the chosen
            // type.
            Instance = (iLightMapDeviceMarkerCollection)Activator.CreateInstance(type);
            Instance.ReadXml(reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            if (Instance == null)
                return;

            // The Type attribute is written before the items because attributes must precede child
            // content; it holds the runtime type's short name.
            writer.WriteAttributeString("Type", Instance.GetType().Name);
            Instance.WriteXml(writer);
        }

        public override bool Equals(object obj)
        {
            if (obj is iLightMarkerCollectionSerializeWrapper)
                return ((iLightMarkerCollectionSerializeWrapper)obj).Instance.Equals(this.Instance);
            else if (obj is iLightMarkerCollection)
                return ((iLightMarkerCollection)obj).Equals(this.Instance);
            else
                return false;
        }

        public override int GetHashCode()
        {
            if (Instance != null)
                return Instance.GetHashCode();
            return 345;
        }

        #endregion
        #region Explicit operators

        /// <summary>
        /// Unwrapping is null-safe and returns null for a null wrapper.
        /// </summary>
        public static explicit operator iLightMarkerCollection(iLightMarkerCollectionSerializeWrapper value)
        { return (value == null) ? null : value.Instance; }

        /// <summary>
        /// Always makes a new wrapper, even around a null collection.
        /// </summary>
        public static implicit operator iLightMarkerCollectionSerializeWrapper(iLightMarkerCollection value)
        { return new iLightMarkerCollectionSerializeWrapper(value); }

        #endregion
	}
}
