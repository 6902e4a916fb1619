/*
 * A protobuf-net contract that declares no members and carries no field data.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class GrowthPlanGet
	{
	}
}
