/*
 * Defines two Bond schema classes that carry a variable's value, a status code and a timestamp
 * split into whole seconds and milliseconds. ArchiveMessage adds an archive project, an archive
 * name and an nCalc short. OnlineValueMessage holds the same value fields and can serialize itself
 * to XML, JSON or Compact Binary bytes. Each Bond IdAttribute number fixes a field's identity on
 * the wire, so renumbering fields breaks reading bytes that were already written.
 */
namespace AzureServiceBusShared
{

	// Type definition for AzureServiceBusShared.ArchiveMessage
	[global::Bond.SchemaAttribute]
	[global::System.CodeDom.Compiler.GeneratedCode("gbc", "0.4.0.1")]
	public class ArchiveMessage
	{
		// strArvProject
		[global::Bond.IdAttribute(0)]
		public string strArvProject { get; set; }


		// strArvName
		[global::Bond.IdAttribute(1)]
		public string strArvName { get; set; }


		// strVarProject
		[global::Bond.IdAttribute(2)]
		public string strVarProject { get; set; }


		// strVarName
		[global::Bond.IdAttribute(3)]
		public string strVarName { get; set; }


		// nVarID
		[global::Bond.IdAttribute(4)]
		public long nVarID { get; set; }


		// nCalc
		[global::Bond.IdAttribute(5)]
		public short nCalc { get; set; }


		// fValue
		[global::Bond.IdAttribute(6)]
		public double fValue { get; set; }


		// strValue
		[global::Bond.IdAttribute(7)]
		public string strValue { get; set; }


		// bValueIsString
		[global::Bond.IdAttribute(8)]
		public bool bValueIsString { get; set; }


		// nTime_s
		[global::Bond.IdAttribute(9)]
		public long nTime_s { get; set; }


		// nTime_milli
		[global::Bond.IdAttribute(10)]
		public short nTime_milli { get; set; }


		// nStatus
		[global::Bond.IdAttribute(11)]
		public long nStatus { get; set; }


		/// <summary>
		/// The public constructor chains to the protected one, where the string fields are set up.
		/// </summary>
		public ArchiveMessage() : this("AzureServiceBusShared.ArchiveMessage", "ArchiveMessage")
		{}

		protected ArchiveMessage(string fullName, string name)
		{
			// Every string property starts as empty rather than null, so a fresh message
			// serializes with all fields present.
			strArvProject = "";
			strArvName = "";
			strVarProject = "";
			strVarName = "";
			strValue = "";
		}
	}

	// Type definition for AzureServiceBusShared.OnlineValueMessage
	[global::Bond.SchemaAttribute]
	[global::System.CodeDom.Compiler.GeneratedCode("gbc", "0.4.0.1")]
	public class OnlineValueMessage
	{
		/// <summary>
		/// Each call writes into a new MemoryStream, so the returned array holds only this
		/// message's XML.
		/// </summary>
		public byte[] ConvertToXmlByteArray()
		{
			var output = new global::System.IO.MemoryStream();
			var writer = new global::Bond.Protocols.SimpleXmlWriter(output);
			global::Bond.Serialize.To(writer, this);
			// Flushing before ToArray moves any output the writer still buffers into the
			// MemoryStream.
			writer.Flush();
			return output.ToArray();
		}
		
		/// <summary>
		/// Follows the same steps as the XML method, using Bond's simple JSON writer instead.
		/// </summary>
		public byte[] ConvertToJsonByteArray()
		{
			var output = new global::System.IO.MemoryStream();
			var writer = new global::Bond.Protocols.SimpleJsonWriter(output);
			global::Bond.Serialize.To(writer, this);
			writer.Flush();
			return output.ToArray();
		}
		
		public byte[] ConvertToBondByteArray()
		{
			var output = new global::System.IO.MemoryStream();
			// Bond's OutputStream buffers writes over the MemoryStream, starting with a 65536-byte
			// buffer.
			var outputStream = new global::Bond.IO.Unsafe.OutputStream(output, 65536);
			// The second argument selects version 1 of the Compact Binary protocol.
			var writer = new global::Bond.Protocols.CompactBinaryWriter<global::Bond.IO.Unsafe.OutputStream>(outputStream, 1);
			global::Bond.Serialize.To(writer, this);
			// The buffering OutputStream is what gets flushed here; without this step, ToArray
			// would return incomplete bytes.
			outputStream.Flush();
			return output.ToArray();
		}
		
		
		// strVarProject
		[global::Bond.IdAttribute(0)]
		public string strVarProject { get; set; }


		// strVarName
		[global::Bond.IdAttribute(1)]
		public string strVarName { get; set; }


		// nVarID
		[global::Bond.IdAttribute(2)]
		public long nVarID { get; set; }


		// fValue
		[global::Bond.IdAttribute(3)]
		public double fValue { get; set; }


		// strValue
		[global::Bond.IdAttribute(4)]
		public string strValue { get; set; }


		// bValueIsString
		[global::Bond.IdAttribute(5)]
		public bool bValueIsString { get; set; }


		// nTime_s
		[global::Bond.IdAttribute(6)]
		public long nTime_s { get; set; }


		// nTime_milli
		[global::Bond.IdAttribute(7)]
		public short nTime_milli { get; set; }


		// nStatus
		[global::Bond.IdAttribute(8)]
		public long nStatus { get; set; }


		public OnlineValueMessage() : this("AzureServiceBusShared.OnlineValueMessage", "OnlineValueMessage")
		{}

		protected OnlineValueMessage(string fullName, string name)
		{
			// As in ArchiveMessage, the strings start empty so a new instance holds no nulls.
			strVarProject = "";
			strVarName = "";
			strValue = "";
		}
	}

}
