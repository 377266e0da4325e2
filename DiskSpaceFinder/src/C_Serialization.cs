/*
 * Converts objects to and from XML text with XmlSerializer. Writing uses the object's runtime
 * type, and reading uses a type the caller gives, with DataSet as the default. It also saves and
 * loads an AutoCompleteStringCollection in a file and swallows any error, so a failed load returns
 * an empty collection.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Data;

public class C_Serialization
{


    /// <summary>
    /// The serializer is built from obj's runtime type, not its declared type, so a derived object
    /// is written with its own members; a null obj throws at GetType.
    /// </summary>
    public static string Serialize(object obj)
    {
      Type objectType = obj.GetType();
      XmlSerializer xml = new XmlSerializer(objectType);
      System.IO.StringWriter sw = new System.IO.StringWriter();
      xml.Serialize(sw, obj);
      string data = sw.ToString();
      sw.Close();

      return data;
    }

    public static object Deserialize(string data)
    {
      // The one-argument form assumes the text holds a DataSet.
      return Deserialize(data, typeof(DataSet));
    }

    public static object Deserialize(string data, Type objectType)
    {
      object obj = null;
      // Null text returns null without building a serializer.
      if (data != null)
      {
        System.IO.StringReader sr = new System.IO.StringReader(data);

        XmlSerializer xml = new XmlSerializer(objectType);
        obj = xml.Deserialize(sr);
        sr.Close();;
      }
      return obj;
    }

    public static DataSet DeserialiseDataSet(string data)
    {
      // The "as" cast gives null instead of throwing when the result is not a DataSet.
      return Deserialize(data) as DataSet;
    }

    public static  void SaveAutoCompletteStringCollection(AutoCompleteStringCollection autoCompleteStringCollection, string path)
    {
      try
      {
        XmlSerializer s = new XmlSerializer(typeof(AutoCompleteStringCollection));
        using (StreamWriter writer = new StreamWriter(path))
        {
          s.Serialize(writer, autoCompleteStringCollection);
        }
      }
      catch { }

    }

    public static AutoCompleteStringCollection  LoadAutoCompletteStringCollection(string path)
    {
      // Starts from an empty collection, so a missing or unreadable file gives an empty collection
      // rather than null.
      AutoCompleteStringCollection  autoCompleteStringCollection = new AutoCompleteStringCollection();
      try
      {
        XmlSerializer s = new XmlSerializer(typeof(AutoCompleteStringCollection));
        using (StreamReader reader = new StreamReader(path))
        {
          autoCompleteStringCollection = (AutoCompleteStringCollection)s.Deserialize(reader);
        }
      }
      catch { }
      return autoCompleteStringCollection;
    }

}
