/*
 * Checks the converted bytes against fixed expected strings: one filled OnlineValueMessage is
 * checked as XML, JSON and Bond, and an unfilled ArchiveMessage is passed straight through the
 * Bond stubs.
 */
namespace AzureServiceBusShared.Tests
{
	using System;
	using System.IO;
	using System.Text;
	using Xunit;

	public class MessageTests
	{
		static OnlineValueMessage Message()
		{
			return new OnlineValueMessage { strVarProject = "P", strVarName = "T", nVarID = 7, fValue = 21.5, nTime_s = 100, nTime_milli = 250 };
		}

		[Fact]
		public void XmlHasOneElementPerField()
		{
			Assert.Equal("<OnlineValueMessage><strVarProject>P</strVarProject><strVarName>T</strVarName><nVarID>7</nVarID><fValue>21.5</fValue>"
				+ "<strValue></strValue><bValueIsString>false</bValueIsString><nTime_s>100</nTime_s><nTime_milli>250</nTime_milli><nStatus>0</nStatus></OnlineValueMessage>",
				Encoding.UTF8.GetString(Message().ConvertToXmlByteArray()));
		}

		[Fact]
		public void JsonHasOneMemberPerField()
		{
			Assert.Equal("{\"strVarProject\":\"P\",\"strVarName\":\"T\",\"nVarID\":7,\"fValue\":21.5,\"strValue\":\"\",\"bValueIsString\":false,\"nTime_s\":100,\"nTime_milli\":250,\"nStatus\":0}",
				Encoding.UTF8.GetString(Message().ConvertToJsonByteArray()));
		}

		[Fact]
		public void BondIsCompactBinaryVersion1()
		{
			// Each field begins with a header byte, so 09 01 50 is string id 0 of length 1, and 51
			// 0E is id 2 as a zigzag integer, where 7 doubles to 14.
			Assert.Equal("090150290154510E6800000000008035408900A200D106C801CF07F403D1080000",
				Convert.ToHexString(Message().ConvertToBondByteArray()));
		}

		[Fact]
		public void UnfilledArchiveMessageHasEmptyStrings()
		{
			var output = new MemoryStream();
			var outputStream = new Bond.IO.Unsafe.OutputStream(output, 16);
			Bond.Serialize.To(new Bond.Protocols.CompactBinaryWriter<Bond.IO.Unsafe.OutputStream>(outputStream, 1), new ArchiveMessage());
			// OutputStream holds bytes in a 16-byte BufferedStream, so without this flush the
			// MemoryStream would miss the tail of the output.
			outputStream.Flush();
			Assert.Equal("09002900490069009100AF00C8060000000000000000C90700C20800D10900CF0A00D10B0000",
				Convert.ToHexString(output.ToArray()));
		}
	}
}
