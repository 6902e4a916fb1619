/*
 * Extends ItemBaseInfo with a piece's part, set id, base stats, capability flags and cost ids,
 * plus two client-only display flags. FullName and FullList both resolve FullId through
 * MDBFactory. FullList clones each set piece, so display flags set while showing a set land on
 * copies. Clone clears those flags, so each copy starts unmarked.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class EquipInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public int PartId;
        [ProtoMember(2)]
        public int FullId;
        [ProtoMember(3)]
        public int HPBase;
        [ProtoMember(4)]
        public int AtkBase;
        [ProtoMember(5)]
        public int DefWaiBase;
        [ProtoMember(6)]
        public int DefNeiBase;
        [ProtoMember(7)]
        public bool IsXiLian;
        [ProtoMember(8)]
        public bool IsRongLian;
        [ProtoMember(9)]
        public bool IsCanCell;
        [ProtoMember(10)]
        public int StrongNeedID;
        [ProtoMember(11)]
        public int XiLianNeedID;
        [ProtoMember(12)]
        public string MakeNumsNeed;

        // Set on the client while a set is shown: IsEquip when the piece is held, IsUse when it is
        // worn by the same hero.
        public bool IsEquip;
        public bool IsUse;

        public string FullName
        {
            get
            {
                // An unknown FullId gives an empty name rather than null.
                EquipFullInfo full = MDBFactory.Instance.GetEquipFullInfo(FullId);
                return full == null ? string.Empty : full.Name;
            }
        }

        // The set's pieces, each a copy of its table record.
        public List<EquipInfo> FullList
        {
            get
            {
                List<EquipInfo> list = new List<EquipInfo>();
                // A FullId of 0 skips the lookup and yields an empty list. Equipment ids that
                // GetEquipInfo cannot resolve are dropped, so the list may be shorter than
                // EquipList.
                EquipFullInfo full = FullId != 0 ? MDBFactory.Instance.GetEquipFullInfo(FullId) : null;
                if (full == null || full.EquipList == null) return list;
                foreach (int idEquip in full.EquipList)
                {
                    EquipInfo piece = MDBFactory.Instance.GetEquipInfo(idEquip);
                    if (piece != null) list.Add((EquipInfo)piece.Clone());
                }
                return list;
            }
        }

        /// <summary>
        /// The stats are passed in HP, attack, DefWai, DefNei order, the same order PropIndex uses
        /// in EquipStrongInfo.
        /// </summary>
        public string PropStr => XiaKeBaseInfo.ProptisStrong(new int[] { HPBase, AtkBase, DefWaiBase, DefNeiBase });

        public override ItemBaseInfo Clone()
        {
            // MemberwiseClone copies every field, including IsEquip and IsUse. They are reset so a
            // clone taken from a marked piece does not inherit its display state.
            EquipInfo item = (EquipInfo)MemberwiseClone();
            item.IsEquip = false;
            item.IsUse = false;
            return item;
        }
    }
}
