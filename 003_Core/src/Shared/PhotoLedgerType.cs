/*
 * Identifies a kind of photo ledger by its name string, with equality, hashing and the == and !=
 * operators all comparing only that name, so separately created instances with the same name count
 * as the same kind.
 */
using System;


namespace Core.Shared
{
    /// <summary>
    /// 写真台帳の種類
    /// </summary>
    public class PhotoLedgerType : IEquatable<PhotoLedgerType>
    {

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get;
        }

        public PhotoLedgerType(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 全景かどうか
        /// </summary>
        public bool IsFullView
        {
            get
            {
                return Name == "全景";
            }
        }

        public bool Equals(PhotoLedgerType other) => !(other is null) && Name == other.Name;
        public override bool Equals(object obj) => obj is PhotoLedgerType other ? Name == other.Name : false;
        /// <summary>
        /// Hashing on Name keeps equal-by-name instances in the same dictionary or set bucket.
        /// </summary>
        public override int GetHashCode() => Name.GetHashCode();
        public static bool operator ==(PhotoLedgerType lhs, PhotoLedgerType rhs)
        {
            // Two null operands meet here and compare equal; after the next check, Equals only
            // receives non-null values.
            if (Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (lhs is null || rhs is null)
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(PhotoLedgerType lhs, PhotoLedgerType rhs) => !(lhs == rhs);

        /// <summary>
        /// Any instance built with "全景" equals this one and reports IsFullView.
        /// </summary>
        public static PhotoLedgerType FullViewLedgerType = new PhotoLedgerType("全景");
    }

}
