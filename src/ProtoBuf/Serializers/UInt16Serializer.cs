/*
 * Carries ushort values through the protobuf reader and writer, returning a fresh value on read.
 * Unlike the sealed 32- and 64-bit serializers, ExpectedType, Read and Write are virtual, so a
 * subclass can override them.
 */
#region Using Directives

using System;

#endregion

namespace ProtoBuf.Serializers
{
	internal class UInt16Serializer : IProtoSerializer
	{
		private readonly static Type expectedType = typeof(ushort);

		bool IProtoSerializer.RequiresOldValue
		{
			get { return false; }
		}

		bool IProtoSerializer.ReturnsValue
		{
			get { return true; }
		}

		public UInt16Serializer(ProtoBuf.Meta.TypeModel model)
		{
		}

		public virtual Type ExpectedType
		{
			get { return UInt16Serializer.expectedType; }
		}

		public virtual object Read(object value, ProtoReader source)
		{
			return (ushort)source.ReadUInt16();
		}

		public virtual void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt16((ushort)value, dest);
		}
	}
}
