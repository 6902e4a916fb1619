/*
 * Two serializers carry unsigned 32-bit and 64-bit integers between a boxed object and the
 * protobuf reader and writer. Neither needs the old value; Read always returns a freshly read one,
 * and Write unboxes before writing.
 */
#region Using Directives

using System;

#endregion

namespace ProtoBuf.Serializers
{
	internal sealed class UInt32Serializer : IProtoSerializer
	{
		private readonly static Type expectedType = typeof(uint);

		bool IProtoSerializer.RequiresOldValue
		{
			get { return false; }
		}

		bool IProtoSerializer.ReturnsValue
		{
			get { return true; }
		}

		public UInt32Serializer(ProtoBuf.Meta.TypeModel model)
		{
		}

		public Type ExpectedType
		{
			get { return UInt32Serializer.expectedType; }
		}


		public object Read(object value, ProtoReader source)
		{
			return (uint)source.ReadUInt32();
		}

		public void Write(object value, ProtoWriter dest)
		{
			// The cast unboxes, so a boxed value of any other type, such as an int, throws
			// InvalidCastException.
			ProtoWriter.WriteUInt32((uint)value, dest);
		}
	}

	internal sealed class UInt64Serializer : IProtoSerializer
	{
		private readonly static Type expectedType = typeof(ulong);

		bool IProtoSerializer.RequiresOldValue
		{
			get { return false; }
		}

		bool IProtoSerializer.ReturnsValue
		{
			get { return true; }
		}

		public UInt64Serializer(ProtoBuf.Meta.TypeModel model)
		{
		}

		public Type ExpectedType
		{
			get { return UInt64Serializer.expectedType; }
		}


		public object Read(object value, ProtoReader source)
		{
			return (ulong)source.ReadUInt64();
		}

		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt64((ulong)value, dest);
		}
	}
}
