/*
 * Dictionary that implements IXmlSerializable, so XmlSerializer can write it as a "dictionary"
 * element. Each entry becomes an item element holding a key and a value, and each of those is
 * serialized by its own XmlSerializer. ReadXml expects exactly the layout that WriteXml produces.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

[SerializableAttribute()]
[XmlRootAttribute("dictionary")]
public class SerializableDictionary<TKey, TValue>
: Dictionary<TKey, TValue>, IXmlSerializable
{
	#region IXmlSerializable Members
	public XmlSchema GetSchema()
	{
		// Returns null, so no schema is published for this type.
		return null;
	}
	
	public void ReadXml(XmlReader reader)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
		
		// A self-closing element has no items and no end tag, so reading stops right after the
		// start element is consumed.
		bool wasEmpty = reader.IsEmptyElement;
		reader.Read();
		
		if (wasEmpty)
			return;
		
		// Reads item elements until the dictionary's closing tag is reached. MoveToContent skips
		// whitespace between items.
		while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
		{
			reader.ReadStartElement("item");
			
			reader.ReadStartElement("key");
			TKey key = (TKey)keySerializer.Deserialize(reader);
			reader.ReadEndElement();
			
			reader.ReadStartElement("value");
			TValue value = (TValue)valueSerializer.Deserialize(reader);
			reader.ReadEndElement();
			
			// Add throws on a duplicate key, so XML with repeated keys fails to load.
			this.Add(key, value);
			
			reader.ReadEndElement();
			reader.MoveToContent();
		}
		reader.ReadEndElement();
	}
	
	public void WriteXml(System.Xml.XmlWriter writer)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
		
		// Writes entries in the dictionary's enumeration order, with no wrapper of its own,
		// because the caller writes the root element.
		foreach (TKey key in Keys)
		{
			writer.WriteStartElement("item");
			
			writer.WriteStartElement("key");
			keySerializer.Serialize(writer, key);
			writer.WriteEndElement();

			writer.WriteStartElement("value");
			TValue value = this[key];
			valueSerializer.Serialize(writer, value);
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}
	}
	#endregion
}
