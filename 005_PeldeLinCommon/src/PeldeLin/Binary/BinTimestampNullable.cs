using PeldeLin.Common.Utils;
using System;

namespace PeldeLin.Binary
{
    /// <summary>
    /// Représente une date en timestamp unix. Valeur null : UInt.Max
    /// </summary>
    public class BinTimestampNullable : BinUInt32Nullbable
    {
        /// <summary>
        /// Retourne ou indique si la date est nulle
        /// Valeur nulle : UInt.Max
        /// </summary>
        public new bool IsNull
        {
            get
            {
                return value == 0xFFFFFFFF;
            }
        }

        /// <summary>
        /// Retourne ou définit la date en temps que DateTime
        /// Null si IsNull
        /// </summary>
        public DateTime? DateTime
        {
            get
            {
                if (value.HasValue && !IsNull)
                {
                    return (DateTime)TimestampUtils.GetDateFromTimestamp(value.Value);
                }

                return null;
            }

            set
            {
                if (value.HasValue)
                {
                    this.value = TimestampUtils.GetTimestampFromDate(value.Value);
                }
                else
                {
                    this.value = null;
                }
            }

        }

        /// <summary>
        /// Construit un timeStamp null
        /// </summary>
        public BinTimestampNullable() : base()
        {
        }

        /// <summary>
        /// Construit un timestamp à partir d'un DateTime
        /// </summary>
        public BinTimestampNullable(DateTime? _dt) : base()
        {
            if (_dt.HasValue)
            {
                value = TimestampUtils.GetTimestampFromDate(_dt.Value);
            }
            else
            {
                value = 0xFFFFFFFF;
            }
        }

    }
}
