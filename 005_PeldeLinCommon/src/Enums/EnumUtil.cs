using PeldeLin.Common.Models;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Attribu à utiliser pour ignorer les i18n lors du retour de certaines enum (devenues crypées)
    /// </summary>
    public class NotI18nAttribute : Attribute { }

    /// <summary>
    /// Classe utilitaire pour partager les enums occurences de coté front
    /// </summary>
    public class EnumUtil
    {
        #region Get enum
        /// <summary>
        /// Retourne un enum (ou sa valeur par défaut) à partir d'un byte
        /// </summary>
        public static TEnum GetEnum<TEnum>(byte b) where TEnum : struct
        {
            var res = (TEnum)Enum.ToObject(typeof(TEnum), b);
            return Enum.IsDefined(typeof(TEnum), res) ? res : default(TEnum);
        }
        /// <summary>
        /// Retourne un enum (ou sa valeur par défaut) à partir d'un short
        /// </summary>
        public static TEnum GetEnum<TEnum>(short b) where TEnum : struct
        {
            var res = (TEnum)Enum.ToObject(typeof(TEnum), b);
            return Enum.IsDefined(typeof(TEnum), res) ? res : default(TEnum);
        }
        #endregion

        #region Label
        /// <summary>
        /// Retourne le libellé i18n d'un enum
        /// </summary>
        public static string GetLabel<TEnum>(TEnum t) where TEnum : struct
        {
            return I18n.GetEnum(t);
        }
        /// <summary>
        /// Retourne le libellé i18n d'un enum via son byte
        /// </summary>
        public static string GetLabel<TEnum>(byte val) where TEnum : struct
        {
            return I18n.GetEnum(GetEnum<TEnum>(val));
        }
        /// <summary>
        /// Retourne le libellé i18n d'un enum via son short
        /// </summary>
        public static string GetLabel<TEnum>(short val) where TEnum : struct
        {
            return I18n.GetEnum(GetEnum<TEnum>(val));
        }

        #endregion
        #region GetListIdName
        public static List<IdAndName> GetListIdName(Type enumType)
        {
           

            var liste = new List<IdAndName>();
            foreach (var e in Enum.GetValues(enumType))
            {
                liste.Add(new IdAndName(Convert.ToInt32(e), I18n.GetEnum(e)));
            }
            return liste;
        }
       

        public static List<IdAndName> GetListIdName<TEnum>() where TEnum : struct
        {
            var liste = new List<IdAndName>();

            foreach (byte value in Enum.GetValues(typeof(TEnum)))
            {
                liste.Add(GetIdAndName<TEnum>(value));
            }

            return liste;
        }

        public static List<IdAndName> GetListIdNameNoI18n<TEnum>() where TEnum : struct
        {
            var liste = new List<IdAndName>();

            foreach (byte value in Enum.GetValues(typeof(TEnum)))
            {
                liste.Add(new IdAndName((int)value, GetEnum<TEnum>(value).ToString()));
            }

            return liste;
        }

        public static IdAndName GetIdAndName<TEnum>(byte value) where TEnum : struct
        {
            return new IdAndName((int)value, GetLabel<TEnum>(value));
        }

        /// <summary>
        /// Retourne la liste des libellés associés à un enum du type short
        /// </summary>
        public static List<IdAndName> GetListIdNameShort<TEnum>() where TEnum : struct
        {
            var liste = new List<IdAndName>();

            foreach (short value in Enum.GetValues(typeof(TEnum)))
            {
                liste.Add(GetIdAndNameShort<TEnum>(value));
            }

            return liste;
        }
        public static IdAndName GetIdAndNameShort<TEnum>(short value) where TEnum : struct
        {
            return new IdAndName((int)value, GetLabel<TEnum>(value));
        }

        public static IdAndName GetIdAndName<TEnum>(TEnum enumVal) where TEnum : struct
        {
            return new IdAndName(Convert.ToInt32(enumVal), GetLabel<TEnum>(enumVal));
        }
        #endregion
    }
}
