/*
 * The pay order's fields are get/set properties with fixed protobuf tags. Every field is a string
 * except count, so amounts such as price and originalPrice are held as text.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	// The pay order the server hands back, as DES-encrypted JSON in ClientRecharge.backJson.
	[ProtoContract]
	public class ClientRechargeBackData
	{
		[ProtoMember(1)]
		public string orderId { get; set; }
		[ProtoMember(2)]
		public string productKey { get; set; }
		[ProtoMember(3)]
		public string productName { get; set; }
		/// <summary>
		/// This is text, so parse it before comparing or adding amounts.
		/// </summary>
		[ProtoMember(4)]
		public string price { get; set; }
		[ProtoMember(5)]
		public string originalPrice { get; set; }
		[ProtoMember(6)]
		public int count { get; set; }
		[ProtoMember(7)]
		public string payDes { get; set; }
		[ProtoMember(8)]
		public string orderNumber { get; set; }
		[ProtoMember(9)]
		public string accessKey { get; set; }
		[ProtoMember(10)]
		public string GameName { get; set; }
		[ProtoMember(11)]
		public string ywId { get; set; }
		[ProtoMember(12)]
		public string sign { get; set; }
	}
}
