/*
 * Round-trips a small document through the writer and reader: a Data element with one null-marked
 * child and one holding text, which should read back as null and "abc".
 */
namespace Galdanor.Util
{
    using System.Xml;

    static class Test_XmlUtil
    {
        public static void Test()
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElementWriter wr = new XmlElementWriter(xmlDocument);

            XmlElementWriter child = wr.AddNode("Data");
            child.AddValue("Null", null);
            child.AddValue("NotNull", "abc");

            XmlElementReader rdr = new XmlElementReader(xmlDocument);

            XmlElementReader data = rdr.GetItem("Data");

            string nullNode = data.GetString("Null");
            string notnullNode = data.GetString("NotNull");
        }
    }
}
