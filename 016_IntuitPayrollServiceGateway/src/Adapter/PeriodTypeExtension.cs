/*
 * Buffers each SOAP message passing through the web service pipeline so it can be rewritten before
 * moving on. ChainStream keeps the real wire stream and hands the framework a memory buffer, and
 * ProcessMessage acts at two stages. After serialization the outgoing text is read from the
 * buffer, stripped of one exact PeriodTypeCode element and written to the wire stream. Before
 * deserialization the incoming wire stream is copied into the buffer unchanged. ChainStream must
 * run before ProcessMessage, because both writers use the two stream fields it sets.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.IO;
using System.Text;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Used for removing elements in xml
	/// </summary>
	[ComVisible(false)]				
	public sealed class PeriodTypeExtension : SoapExtension 
	{
		private Stream newStream;
		private Stream oldStream;

		//Save the Stream representing the SOAP request or SOAP response into
		//a local memory buffer.
		public override Stream ChainStream( Stream stream )
{
newStream=stream;
oldStream = new MemoryStream();
return oldStream;
}

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			// The attribute's Priority is returned as initializer data, but Initialize ignores
			// whatever it receives.
			return ((PeriodTypeExtensionAttribute) attribute).Priority;
		}
		
		public override object GetInitializer(Type serviceType) 
		{
			return "";
		}

		public override void Initialize(object initializer)
		{}

		public override void ProcessMessage(SoapMessage message)
		{
switch (message.Stage)
{
case SoapMessageStage.BeforeSerialize:
break;
case SoapMessageStage.AfterSerialize:
WriteOutput( message );
break;
case SoapMessageStage.BeforeDeserialize:
WriteInput( message );
break;
case SoapMessageStage.AfterDeserialize:
break;
default:
throw new Exception("invalid stage");
}
}
public void WriteOutput( SoapMessage message )
{


oldStream.Position = 0;
TextReader reader = new StreamReader( oldStream );
 
string outputString = reader.ReadToEnd();
oldStream.Position = 0;

//Eliminating Period Type Code
 outputString = RemoveElementContent(outputString);

// The edited text is re-encoded as UTF-8 without a byte order mark, and WriteLine adds a trailing
// newline.
UTF8Encoding encoding = new UTF8Encoding(false); //No BOM 
Stream outStream = new MemoryStream();
TextWriter txtWriter = new StreamWriter( outStream, encoding );
txtWriter.WriteLine( outputString );
txtWriter.Flush();
outStream.Position = 0;

Copy(outStream, newStream);


}
public void WriteInput( SoapMessage message )
{
Copy(newStream,oldStream);
oldStream.Position = 0;
}
		
void Copy(Stream fromStream, Stream toStream)
{
TextReader reader = new StreamReader( fromStream);
TextWriter writer = new StreamWriter( toStream );
writer.WriteLine( reader.ReadToEnd() );
writer.Flush();
}

string RemoveElementContent(string xmlString)
		{
			// Only this exact text is removed; a different value, prefix, attribute order or extra
			// whitespace leaves the element in place.
			return xmlString.Replace("<ns1:PeriodTypeCode xsi:type=\"xsd:string\">BiWeekly</ns1:PeriodTypeCode>","");

		}
	}
}
