/*
 * Wraps a tail serializer so a Uri is stored as its absolute string: Write hands the tail
 * AbsoluteUri, and Read rebuilds a Uri from the tail's string.
 */
#region Using Directives

using System;

#endregion

namespace ProtoBuf.Serializers
{
	internal sealed class UriDecorator : ProtoDecoratorBase
	{
		private readonly static Type expectedType = typeof(Uri);

		public override Type ExpectedType
		{
			get
			{
				return expectedType;
			}
		}

		public override bool RequiresOldValue
		{
			get
			{
				return false;
			}
		}

		public override bool ReturnsValue
		{
			get
			{
				return true;
			}
		}

		public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail)
			: base(tail)
		{
		}

		public override void Write(object value, ProtoWriter dest)
		{
			// AbsoluteUri throws for a relative Uri, so only absolute ones can be written.
			Tail.Write(((Uri)value).AbsoluteUri, dest);
		}

		public override object Read(object value, ProtoReader source)
		{
			string s = (string)Tail.Read(null, source);
			// An empty string reads back as null, not as a Uri.
			return (s.Length == 0 ? null : new Uri(s));
		}
	}
}
