// Stand-in for the game's servers: the packet layouts. A reply is built field by field in the order its
// R_ function reads it; a request is read field by field in the order its T_ function writes it.
using System;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>A reply: [int id][int length of the whole packet], then the body. Numbers little-endian,
	/// strings code page 949 in fixed width slots, zero padded.</summary>
	public class Reply
	{
		static readonly Encoding CP949;
		readonly MemoryStream mStream = new MemoryStream();
		readonly BinaryWriter mWriter;

		static Reply()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			CP949 = Encoding.GetEncoding(949);
		}

		public Reply(int id)
		{
			mWriter = new BinaryWriter(mStream);
			mWriter.Write(id);
			mWriter.Write(0);
		}

		public Reply Int(int value) { mWriter.Write(value); return this; }

		public Reply Float(float value) { mWriter.Write(value); return this; }

		/// <summary>Fields the server keeps no state for: n zero bytes.</summary>
		public Reply Zero(int n) { mWriter.Write(new byte[n]); return this; }

		public Reply Str(string value, int width)
		{
			byte[] bytes = new byte[width];
			byte[] text = CP949.GetBytes(value ?? string.Empty);
			Array.Copy(text, bytes, Math.Min(text.Length, width - 1));
			mWriter.Write(bytes);
			return this;
		}

		public byte[] ToArray()
		{
			byte[] packet = mStream.ToArray();
			BitConverter.GetBytes(packet.Length).CopyTo(packet, 4);
			return packet;
		}
	}

	/// <summary>A request as the client sends it: [int id][fixed body]. Strings are UTF-8, zero padded.</summary>
	public class Request
	{
		public readonly int Id;
		readonly byte[] mData;
		int mPos = 4;

		public Request(byte[] data)
		{
			mData = data;
			Id = BitConverter.ToInt32(data, 0);
		}

		public int Int() { mPos += 4; return BitConverter.ToInt32(mData, mPos - 4); }

		public float Float() { mPos += 4; return BitConverter.ToSingle(mData, mPos - 4); }

		public string Str(int width)
		{
			int end = Array.IndexOf(mData, (byte)0, mPos, width);
			string value = Encoding.UTF8.GetString(mData, mPos, (end < 0 ? mPos + width : end) - mPos);
			mPos += width;
			return value;
		}
	}
}
