/*
 * Captures the raw text of every outgoing and incoming SOAP message and hands it to the event
 * mediator, leaving the message itself unchanged. ChainStream swaps in a memory buffer and keeps
 * the wire stream. After serialization the buffer is read, announced as outbound and then copied
 * to the wire. Before deserialization the wire is copied into the buffer and announced as inbound.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Trace Extension class extends the functionality of SOAP message
	/// </summary>
	[ComVisible(false)]				
	public sealed class TraceExtension : SoapExtension 
	{
        private EFPEventMediator _eventMediator = EFPEventMediator.GetInstance();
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
			return ((TraceExtensionAttribute) attribute).Filename;
		}
		
		public override object GetInitializer(Type WebServiceType) 
		{
			// For a service type Ns.Svc this yields C:\soaptraceNs.Svc.log, since no separator
			// follows the folder name; Initialize discards the value.
			return @"C:\soaptrace" + WebServiceType.FullName + ".log" ;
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
			// Rewinding around the trace is needed because reading for the event leaves the buffer
			// at its end, while the copy must start from the first byte.
			TraceMessageAsync(true, oldStream);			
			oldStream.Position = 0;
			Copy(oldStream, newStream);
		}
		
		public void WriteInput( SoapMessage message )
		{
			Copy(newStream, oldStream);
			oldStream.Position = 0;
			// The buffer is rewound again afterwards so deserialization reads the message from its
			// start.
			TraceMessageAsync(false, oldStream);
			oldStream.Position = 0;
		}


		private void TraceMessageAsync(bool isOut, Stream stream)
		{
			// The whole stream from its current position is read into one string, so callers must
			// rewind first.
			TextReader reader = new StreamReader( stream);			
			string message = reader.ReadToEnd() ;
			if (isOut)
				_eventMediator.FireOutboundSOAPEvent(message);
			else 
				_eventMediator.FireInboundSOAPEvent(message);
		}
		
		void Copy(Stream fromStream, Stream toStream)
		{
			TextReader reader = new StreamReader( fromStream);
			TextWriter writer = new StreamWriter( toStream );
			writer.WriteLine( reader.ReadToEnd() );
			writer.Flush();
		}
	}
}
