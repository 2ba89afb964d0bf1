/*
 * Defines XML-serializable help entries, each a set of text fields, and a container whose array is
 * written as repeated HelpItem elements with no namespace.
 */
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Util
{
	[ComVisible(false)]
    [XmlRootAttribute(Namespace="",IsNullable=false)]
	public class HelpItem
	{
		public string name;
		public string value;
		public string comment;
		public string fieldid;
		public string helplink;
		public string example;
	}

	[ComVisible(false)]
    [XmlRootAttribute(Namespace="",IsNullable=false)]
	public class HelpItems
	{
		[XmlElement("HelpItem")]
		public HelpItem[] HelpItem;
	}
}
