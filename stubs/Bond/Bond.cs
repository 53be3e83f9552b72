// Stands in for the Bond serialization library, which no registry here serves: only the members
// that AzureServiceBusShared calls, writing Simple XML, Simple JSON and Compact Binary version 1.
namespace Bond
{
	using System;
	using System.Linq;
	using System.Reflection;

	[AttributeUsage(AttributeTargets.Class)]
	public class SchemaAttribute : Attribute
	{}

	[AttributeUsage(AttributeTargets.Property)]
	public class IdAttribute : Attribute
	{
		public IdAttribute(ushort id)
		{
			Value = id;
		}

		public ushort Value { get; }
	}

	public static class Serialize
	{
		// Writes every property that has an [Id], in id order.
		public static void To<W, T>(W writer, T obj) where W : Protocols.IFieldWriter
		{
			// Unlike real Bond, nested structs, containers and base classes are not walked here,
			// and each property value goes to the writer as a plain object.
			writer.WriteStructBegin(typeof(T).Name);
			foreach (var (property, id) in typeof(T).GetProperties()
				.Select(p => (p, p.GetCustomAttribute<IdAttribute>()))
				.Where(f => f.Item2 != null)
				.OrderBy(f => f.Item2.Value))
			{
				writer.WriteField(id.Value, property.Name, property.GetValue(obj));
			}
			writer.WriteStructEnd();
		}
	}
}

namespace Bond.IO.Unsafe
{
	using System;
	using System.IO;

	public class OutputStream
	{
		readonly BufferedStream buffer;

		public OutputStream(Stream stream, int bufferSize)
		{
			buffer = new BufferedStream(stream, bufferSize);
		}

		public void Write(ReadOnlySpan<byte> bytes)
		{
			buffer.Write(bytes);
		}

		public void Flush()
		{
			buffer.Flush();
		}
	}
}

namespace Bond.Protocols
{
	using System;
	using System.Buffers.Binary;
	using System.IO;
	using System.Text;
	using System.Text.Json;
	using System.Xml;

	public interface IFieldWriter
	{
		void WriteStructBegin(string name);
		void WriteField(ushort id, string name, object value);
		void WriteStructEnd();
	}

	public class SimpleXmlWriter : IFieldWriter
	{
		readonly XmlWriter writer;

		public SimpleXmlWriter(Stream stream)
		{
			writer = XmlWriter.Create(stream, new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) });
		}

		public void WriteStructBegin(string name)
		{
			writer.WriteStartElement(name);
		}

		public void WriteField(ushort id, string name, object value)
		{
			writer.WriteStartElement(name);
			writer.WriteValue(value);
			writer.WriteEndElement();
		}

		public void WriteStructEnd()
		{
			writer.WriteEndElement();
		}

		public void Flush()
		{
			writer.Flush();
		}
	}

	public class SimpleJsonWriter : IFieldWriter
	{
		readonly Utf8JsonWriter writer;

		public SimpleJsonWriter(Stream stream)
		{
			writer = new Utf8JsonWriter(stream);
		}

		public void WriteStructBegin(string name)
		{
			writer.WriteStartObject();
		}

		public void WriteField(ushort id, string name, object value)
		{
			switch (value)
			{
				case string s: writer.WriteString(name, s); break;
				case bool b: writer.WriteBoolean(name, b); break;
				case double d: writer.WriteNumber(name, d); break;
				default: writer.WriteNumber(name, Convert.ToInt64(value)); break;
			}
		}

		public void WriteStructEnd()
		{
			writer.WriteEndObject();
		}

		public void Flush()
		{
			writer.Flush();
		}
	}

	public class CompactBinaryWriter<O> : IFieldWriter where O : IO.Unsafe.OutputStream
	{
		readonly O output;

		// Only version 1 is written.
		public CompactBinaryWriter(O output, ushort version)
		{
			// The version argument is ignored, so the output is always version 1, whereas real
			// Bond's version 2 also writes a length prefix for each struct.
			this.output = output;
		}

		public void WriteStructBegin(string name)
		{}

		public void WriteField(ushort id, string name, object value)
		{
			int type = value switch { bool => 2, double => 8, string => 9, short => 15, _ => 17 };
			if (id <= 5)
			{
				WriteByte((id << 5) | type);
			}
			else
			{
				// An id above 255 loses its high byte here, whereas real Bond switches to a 0xE0
				// header followed by a two-byte id.
				WriteByte(0xC0 | type);
				WriteByte(id);
			}
			switch (value)
			{
				case bool b:
					WriteByte(b ? 1 : 0);
					break;
				case double d:
					Span<byte> bytes = stackalloc byte[8];
					BinaryPrimitives.WriteDoubleLittleEndian(bytes, d);
					output.Write(bytes);
					break;
				case string s:
					var utf8 = Encoding.UTF8.GetBytes(s);
					WriteVarInt((ulong)utf8.Length);
					output.Write(utf8);
					break;
				default:
					long n = Convert.ToInt64(value);
					WriteVarInt((ulong)((n << 1) ^ (n >> 63)));
					break;
			}
		}

		public void WriteStructEnd()
		{
			WriteByte(0);
		}

		void WriteByte(int b)
		{
			output.Write(stackalloc byte[] { (byte)b });
		}

		void WriteVarInt(ulong n)
		{
			for (; n >= 0x80; n >>= 7)
			{
				WriteByte((byte)(n | 0x80));
			}
			WriteByte((byte)n);
		}
	}
}
